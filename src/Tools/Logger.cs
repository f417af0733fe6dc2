/*
 * Writes timestamped lines to one log file per run, placed beside the executing assembly. It
 * records whether anything went wrong so that DeleteLogFile keeps the file after errors and
 * removes it after a clean run. Write failures are swallowed and only mark the error flag, so
 * logging never stops the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Fresher.TinySiteWatcherSE.Tools
{
	public static class Logger
	{
    /// <summary>
    /// Set by any logged exception, a failed write or a failed start-up; once true it stays true,
    /// and DeleteLogFile then leaves the log in place.
    /// </summary>
    private static bool _applicationHasErrored;
		
		private static readonly string _fileName;

    static Logger()
    {
      try
      {
				_applicationHasErrored = false;
				var exeLocation = Assembly.GetExecutingAssembly().Location;
				// The name carries the start time to the second, so each run gets its own file,
				// e.g. TSWSE_Log_20240101120000.log style names.
				_fileName = Path.Combine(Path.GetDirectoryName(exeLocation), string.Format("TSWSE_Log_{0}.log", DateTime.Now.ToString("yyyyMMddHHmmss")));
      }
      catch (Exception ex)
      {
					// _fileName stays null here, so each later AppendAllText throws and is caught
					// in AddMessage, and nothing is written.
					_applicationHasErrored = true;
          MessageBox.Show("Error occurred creating log folder (" + ex.Message + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    public static string FileName
    {
      get
      {
        return _fileName;
      }
    }

    public static void AddMessage(string message)
    {
      try
      {
        File.AppendAllText(_fileName, string.Format("{0:yyyy.MM.dd-HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
      }
      catch 
      {
        // Marking the run as errored also keeps any partial log from being deleted at exit.
        _applicationHasErrored = true;

        //File errors can bounce back - writing to the log file is not essential - if we know there's a problem writing to it, don't show more messages
      }
    }

    public static void AddEnvironmentInfo()
		{
			AddMessage(GetEnvironmentInfo());
		}

    public static void AddLicenseInfo(string info)
    {
      AddMessage("License info:" + Environment.NewLine + info);
    }

		// Called when an error occurred in a try-block
		public static void AddMessage(string source, Exception ex)
    {
      // Flagged before writing, so the log is kept even if the write itself fails.
      _applicationHasErrored = true;

      var report = BuildExceptionText(string.Format("Error caught in {0}...", source), ex);
      AddMessage(report);
    }

    public static void DeleteLogFile()
    {
      try
      {
        // Only a run with no recorded error removes its log.
        if (!_applicationHasErrored && File.Exists(_fileName))
        {
          File.Delete(_fileName);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Error occurred deleting log file (" + ex.Message + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

		public static string FileContents
    {
      get
      {
        try
        {
           return File.ReadAllText(_fileName);
        }
        catch
        {
          // Any read failure, including a null file name, gives this fixed text instead of an
          // exception.
          return "Unable to show error details";
        }
      }
    }

		private static string BuildExceptionText(string title, Exception ex)
		{
			var report = new StringBuilder();
			var currentException = ex;

			report.AppendLine(title);

			// Walks the InnerException chain from outermost to innermost, writing type, message
			// and stack trace for each, with a dashed line between levels but not after the last.
			while (currentException != null)
			{
				report.Append(">> ");
				report.AppendLine(currentException.GetType().Name);
				report.AppendLine(currentException.Message);
				report.AppendLine(currentException.StackTrace);

				currentException = currentException.InnerException;
				if (currentException != null) report.AppendLine("-------------------------");
			}
			return report.ToString();
		}

    private static string GetEnvironmentInfo()
    {
        var result = new StringBuilder();

        result.AppendFormat("Environment info:{0}", Environment.NewLine);
        result.AppendFormat("\tCommand line: {0}{1}", Environment.CommandLine, Environment.NewLine);
        result.AppendFormat("\tCurrentDirectory: {0}{1}", Environment.CurrentDirectory, Environment.NewLine);
        result.AppendFormat("\tMachineName: {0}{1}", Environment.MachineName, Environment.NewLine);
        result.AppendFormat("\tOSVersion: {0}{1}", Environment.OSVersion, Environment.NewLine);
        result.AppendFormat("\tProcessorCount: {0}{1}", Environment.ProcessorCount, Environment.NewLine);
        result.AppendFormat("\tSystemDirectory: {0}{1}", Environment.SystemDirectory, Environment.NewLine);
        result.AppendFormat("\tUserDomainName: {0}{1}", Environment.UserDomainName, Environment.NewLine);
        result.AppendFormat("\tUserInteractive: {0}{1}", Environment.UserInteractive, Environment.NewLine);
        result.AppendFormat("\tUserName: {0}{1}", Environment.UserName, Environment.NewLine);
        result.AppendFormat("\tVersion: {0}", Environment.Version);

        return result.ToString();
    }
	}
}
