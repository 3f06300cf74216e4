/*
 * Runs the program's entry point by reflection on its own STA thread and steers the startup dialog
 * from a UI timer. The first test seeds a saved type index and the English language, checks that
 * the dialog lists and restores them, then picks the first type and presses OK. It expects the
 * settings to be rewritten and an ESS42Form to open. The second test presses Cancel and expects no
 * window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Forms;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The start path as the program runs it: Program.Main, DriverForm on the shipped
    /// WELNORA.db, the settings, and the drive window made by reflection.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void StartRestoresTheChoiceAndOkOpensTheChosenDriveWindow()
        {
            // The last run chose the second drive type, in English.
            GlobalHelper.WriteSettings("TypeIndex", "1");
            GlobalHelper.WriteSettings("Language", "texten");
            string[] items = null;
            int restored = -1;

            Form window;
            try
            {
                window = RunProgram(driverForm =>
                {
                    ComboBox combo = (ComboBox)driverForm.Controls["comboBox1"];
                    items = combo.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    restored = combo.SelectedIndex;
                    combo.SelectedIndex = 0;
                    ((Button)driverForm.Controls["button1"]).PerformClick();
                });
            }
            finally
            {
                // Language is put back to textcn even if the run fails, so the English choice does
                // not carry into other tests.
                GlobalHelper.WriteSettings("Language", "textcn");
            }

            Assert.Equal(new[] { "ESS42 closed-loop stepper drive", "MS-S3 stepper drive" }, items.Take(2));
            // 1 is the TypeIndex written above, seen as the combo's selection before the test
            // changed it to 0.
            Assert.Equal(1, restored);
            Assert.Equal("0", GlobalHelper.ReadSettings("TypeIndex"));
            Assert.Equal("WELNORA.Forms.ESS42Form", GlobalHelper.ReadSettings("FullName"));
            Assert.Equal("ESS42.db", GlobalHelper.ReadSettings("DefaultFile"));
            Assert.IsType<ESS42Form>(window);
        }

        [Fact]
        public void CancelEndsTheProgramWithoutADriveWindow()
        {
            GlobalHelper.WriteSettings("TypeIndex", "0");
            Form window = RunProgram(driverForm => ((Button)driverForm.Controls["button2"]).PerformClick());
            Assert.Null(window);
        }

        /// <summary>
        /// Runs Program.Main on an STA thread. A timer gives DriverForm (or BUS1Select) to answer
        /// once, and closes any other window that opens (the drive window, returned), so Main ends.
        /// </summary>
        internal static Form RunProgram(Action<Form> answer)
        {
            Form window = null;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                // answered limits the callback to one call, since the timer keeps firing every 300
                // ms while DriverForm or BUS1Select stays open.
                bool answered = false;
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied first because closing a form inside the loop would
                    // change the collection being enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form is DriverForm || form is BUS1Select)
                        {
                            if (!answered)
                            {
                                answered = true;
                                answer(form);
                            }
                        }
                        else
                        {
                            // The last such form seen is the one returned; closing it lets Main
                            // return so the thread ends.
                            window = form;
                            form.Close();
                        }
                    }
                };
                timer.Start();
                try
                {
                    Type program = Type.GetType("WELNORA.Main.Program, WELNORA.Main", true);
                    // Main is non-public and static. Invoke wraps any exception it throws in a
                    // TargetInvocationException, which is kept and reported by the assert after
                    // the join.
                    program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Dispose();
            });
            // Windows Forms needs a single-threaded apartment for its windows and message loop, so
            // STA is set before the thread starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The two-minute join bounds a dialog that never closes, so the test fails instead of
            // waiting forever.
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "Program.Main did not end");
            Assert.True(error == null, error?.ToString());
            return window;
        }
    }
}
