/*
 * Drives the Lisp-facing commands of AthCommands against a local HTTP page and a replaced Lisp
 * handler. WithUpdatePage starts an HttpListener on the authority of the catalog message's address
 * and answers every request with the given page on a background thread. It also swaps in a Lisp
 * handler that reports the running version and redirects Console output, so tests can search the
 * printed text for the balloon. Its finally block restores the console, the handler and the
 * listener, so a test leaves no server or hook behind. The plugin test also saves and restores the
 * ONLINE_UPD_MSG setting around its runs.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Cpl_Net;
using NetCommands;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace NetCommands.Tests
{
	/// <summary>The Lisp commands of NetCommands.AthCommands that no dialog's tests go through: the start, the update check, typed values.</summary>
	public class CommandsTests
	{
		/// <summary>
		/// Result type codes of the Lisp values: the handler answers with them, and the typed-value
		/// test compares them against TypeCode.
		/// </summary>
		const int RTSTR = 5005, RTLB = 5016, RTLE = 5017, RTT = 5021, RTNIL = 5019, RTSHORT = 5003, RTREAL = 5001;

		/// <summary>
		/// Serves the page of available versions at the address the catalog gives (a page on this
		/// machine), answers the CAD side's cpl_version as the host does, and returns what the run
		/// printed.
		/// </summary>
		static string WithUpdatePage(string page, Action<StringWriter> run)
		{
			var http = new HttpListener();
			// Only scheme, host and port of the catalog address are kept, so the listener answers
			// any path on that authority; HttpListener requires the trailing slash on a prefix.
			http.Prefixes.Add(new Uri(Main.getMsg("ATH_CS_INIT_004", "")).GetLeftPart(UriPartial.Authority) + "/");
			http.Start();
			var server = new Thread(() =>
			{
				try
				{
					// Serves the same page until Stop closes the listener; GetContext then throws
					// HttpListenerException or ObjectDisposedException, and the catches end the
					// thread quietly.
					while (true)
					{
						var ctx = http.GetContext();
						byte[] body = Encoding.UTF8.GetBytes(page);
						ctx.Response.OutputStream.Write(body, 0, body.Length);
						ctx.Response.Close();
					}
				}
				catch (HttpListenerException) { }
				catch (ObjectDisposedException) { }
			}) { IsBackground = true };
			// A background thread, so a listener that is never stopped does not keep the test
			// process alive.
			server.Start();
			var handler = AcadApp.LispHandler;
			// The first element of the argument buffer is the function name; only cpl_version gets
			// an answer, the version 2015.3, and every other call gets null.
			AcadApp.LispHandler = rb => (string)rb.AsArray()[0].Value == "cpl_version" ? new ResultBuffer(new TypedValue(RTSTR, "2015.3")) : null;
			var output = Console.Out;
			var printed = new StringWriter();
			// Everything printed during the run lands here, and the assertions search it.
			Console.SetOut(printed);
			try
			{
				// An empty drawing gives the command a document to run in.
				TestEnv.OpenDrawing("");
				run(printed);
			}
			finally
			{
				Console.SetOut(output);
				AcadApp.LispHandler = handler;
				// Stopping the listener makes the blocked GetContext throw, which ends the server
				// thread.
				http.Stop();
			}
			return printed.ToString();
		}

		const string Newer = "<a mainversion=\"2015\" releaseversion=\"c005\">", Older = "<a mainversion=\"2015\" releaseversion=\"c003\"><a mainversion=\"2016\" releaseversion=\"c009\">";

		[Fact]
		public void CheckForUpdatesShowsTheBalloonOnlyForANewerReleaseOfTheRunningVersion()
		{
			// Newer lists a later 2015 release, so the balloon shows. Older lists an earlier 2015
			// release and a 2016 release, which is not the running version, so nothing is shown.
			Assert.Contains("Weitere Informationen", WithUpdatePage(Newer, p => new AthCommands().adsCheckForUpdates(null)));
			Assert.DoesNotContain("[tray", WithUpdatePage(Older, p => new AthCommands().adsCheckForUpdates(null)));
		}

		[Fact]
		public void LoadingThePluginChecksForUpdatesInTheBackgroundWhenTheConfigurationSaysSo()
		{
			// The assembly names AthCommandsPlugin as its extension application, so its Initialize
			// is what runs when the plug-in loads.
			Assert.Equal(typeof(AthCommandsPlugin), ((ExtensionApplicationAttribute)Attribute.GetCustomAttribute(typeof(AthCommands).Assembly, typeof(ExtensionApplicationAttribute))).Type);
			int saved = 0;
			// The stored value is written back in finally, whatever the assertions do.
			Main.cfgGet("ONLINE_UPD_MSG", ref saved);
			try
			{
				Main.cfgSet("ONLINE_UPD_MSG", 1);
				string shown = WithUpdatePage(Newer, p =>
				{
					IExtensionApplication plugin = new AthCommandsPlugin();
					plugin.Initialize();
					// the balloon comes back to this thread, as to the CAD system's message loop
					for (var end = DateTime.Now.AddSeconds(10); DateTime.Now < end && !p.ToString().Contains("[tray"); Thread.Sleep(20))
						Application.DoEvents();
				});
				Assert.Contains("[tray", shown);
				Main.cfgSet("ONLINE_UPD_MSG", 0);
				Assert.DoesNotContain("[tray", WithUpdatePage(Newer, p =>
				{
					((IExtensionApplication)new AthCommandsPlugin()).Initialize();
					// With the check switched off there is nothing to wait for, so a fixed second
					// of message pumping shows that no balloon arrives.
					for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
				}));
			}
			finally
			{
				Main.cfgSet("ONLINE_UPD_MSG", saved);
				// the plug-ins hooked LoadDLL's resolver, which asks the registry of an installed product
				AppDomain.CurrentDomain.AssemblyResolve -= SolriNia.Basics.LoadDLL.MyResolveEventHandler;
				// Removed twice, once for each of the two plug-in instances initialized above.
				AppDomain.CurrentDomain.AssemblyResolve -= SolriNia.Basics.LoadDLL.MyResolveEventHandler;
			}
		}

		[Fact]
		public void TypedValuesGoBothWays()
		{
			// One value of each kind: T, nil, a string, a short and a real.
			var args = new ResultBuffer(new TypedValue(RTT, true), new TypedValue(RTNIL), new TypedValue(RTSTR, "s"), new TypedValue(RTSHORT, (short)2), new TypedValue(RTREAL, 2.73));
			Assert.Equal(RTT, new AthCommands().LispToCSharpToLisp1(args).TypeCode);
			// No arguments at all are also answered with T.
			Assert.Equal(RTT, new AthCommands().LispToCSharpToLisp1(null).TypeCode);
			Assert.Equal(RTT, new AthCommands().LispToCSharpToLisp1(new ResultBuffer(new TypedValue(RTT, true))).TypeCode);
			Assert.Equal(RTT, new AthCommands().LispToCSharpToLisp1(new ResultBuffer(new TypedValue(RTT, true), new TypedValue(RTNIL), new TypedValue(RTSTR, "s"), new TypedValue(RTSHORT, (short)2), new TypedValue(RTSHORT, (short)2))).TypeCode);
			var list = AthCommands.LispToCSharpToLisp2(null).AsArray();
			// A string, then a nested list of two strings between its begin and end markers, then
			// a final string; list[3] is the nested list's second item.
			Assert.Equal(new[] { RTSTR, RTLB, RTSTR, RTSTR, RTLE, RTSTR }, Array.ConvertAll(list, v => (int)v.TypeCode));
			Assert.Equal("Nested List Item 2", list[3].Value);
		}
	}
}
