/*
 * Starts the application: returns when the shared started flag is already set, otherwise reads
 * settings and runs the login form as the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class MainClass
	{
		#region MAIN
		/// <summary>
		/// WinForms needs a single-threaded apartment on its UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			if(AppConstants.m_bAppStarted)
			{
				AppConstants.ShowAlert("SOLRILIN is started already","SOLRILIN");
				return;
			}
			AppConstants.m_bAppStarted=true;
            Utilities.ReadSettings();

			AppConstants.fLogin= new frmLogin();
			Application.Run(AppConstants.fLogin);
            Application.Exit();
		}
		#endregion 
	}
}
