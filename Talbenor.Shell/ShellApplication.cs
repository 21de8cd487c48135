/*
 * Starts the shell application and routes unhandled exceptions to one reporting routine. Main
 * wraps SubMain in a try/catch, and SubMain hooks the AppDomain and Windows Forms thread exception
 * events before running the app; all three paths reach HandleUnhandledException.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Talbenor.Common.CAB;
using Talbenor.Shell;
using Talbenor.CommonUI.Error;

public class ShellApplication : SmartClientApplication<ShellWorkItem, MenuShellForm>
{
    [STAThread]
    public static void Main()
    {
        try
        {
            SubMain();
        }
        catch (Exception x)
        {
            HandleUnhandledException(x);
        }
    }

    public static void SubMain()
    {
        // Hooked before the application is created, so failures during construction and inside Run
        // are reported too.
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        Application.ThreadException += OnGuiUnhandledException;

        var app = new ShellApplication();
        app.Run();
    }

    private static void OnUnhandledException( object sender, UnhandledExceptionEventArgs e )
    {
        HandleUnhandledException( e.ExceptionObject );
    }

    private static void OnGuiUnhandledException( object sender, ThreadExceptionEventArgs e )
    {
        HandleUnhandledException( e.Exception );
    }

    private static void HandleUnhandledException( Object o )
    {
        var x = o as Exception;

        // A thrown object that is not an Exception prints only its type and text, and
        // ReportError.Show then receives null for x.
        if ( null == x )
        {
            Debug.WriteLine( "Exception = " + o.GetType() );
            Debug.WriteLine( "FullText = " + o );
        }
        else
        {
            Debug.WriteLine( "Exception = " + x.GetType() );
            Debug.WriteLine( "Message = " + x.Message );
            Debug.WriteLine( "FullText = " + x );
        }

        ReportError.Show( "HandleUnhandledException Main Top Catcher", x );
    }
}
