/*
 * Shows two setup dialogs, quitting unless each returns OK, then creates the form type named in
 * settings and runs it as the main window.
 */
using System;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Forms;

namespace WELNORA.Main
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			PublicInfo.InitPublicInfo();

			var driverForm = new DriverForm();
			if (driverForm.ShowDialog() != DialogResult.OK)
				return;

			// The bus selection step runs only when JumpOver is set.
			if (PublicInfo.JumpOver)
			{
				var bus1SelectForm = new BUS1Select();
				if (bus1SelectForm.ShowDialog() != DialogResult.OK)
					return;
			}

			string loadAssemblyName = GlobalHelper.ReadSettings("AssemblyName1");
			string loadFullTypeName = GlobalHelper.ReadSettings("FullName");
			// Builds the "Type,Assembly" form that Type.GetType needs to find a type in another
			// assembly.
			string loadTypeName = string.Format("{0},{1}", loadFullTypeName, loadAssemblyName);
			 
			Type testType = Type.GetType(loadTypeName);
			// Passing true allows a non-public parameterless constructor.
			var testForm = Activator.CreateInstance(testType, true);
			
			Application.Run((Form)testForm);
		}
	}
}
