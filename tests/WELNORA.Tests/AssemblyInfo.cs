// Windows Forms under Mono is one global UI state (Application.OpenForms, the message loop):
// the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
