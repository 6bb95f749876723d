/*
 * Starts the program on the Contact tab and checks the tab's version label, its five web buttons
 * and its support report button. Web addresses are redirected through settings, set before the
 * program starts, to shell scripts that leave a marker file. The support report is expected to
 * stop at the zip component's unlock refusal, show that library's own error text, and leave no
 * report on the desktop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using Xunit;
using static CX1200Test.Tests.Dialogs;

namespace CX1200Test.Tests
{
    // The Contact tab as Form1 hosts it.
    public class ContactTests
    {
        static RunningProgram StartOnContact(out CtrlContact contact)
        {
            RunningProgram program = new RunningProgram();
            program.ShowTab("tabItemContact");
            contact = (CtrlContact)program.Field("ctrlContact1");
            return program;
        }

        // Each web button's address is set to a program that leaves a file named after itself, as
        // Mono cannot open a URL: the button hands its address to Process.Start.
        [Fact]
        public void VersionIsShownAndWebButtonsStartTheirConfiguredAddresses()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cx1200-tests-web");
            Directory.CreateDirectory(dir);
            // Each button's field name is paired with the setting key that holds its address.
            string[,] buttons = { { "buttonXOrderToner", "WebOrderToner" }, { "buttonXOrderStock", "WebOrderStock" },
                { "buttonXWebEU", "WebHomeEU" }, { "buttonXWebAP", "WebHomeAP" }, { "buttonXContactTS", "WebTechSupport" } };
            string[] addresses = new string[buttons.GetLength(0)];
            for (int i = 0; i < addresses.Length; i++)
            {
                addresses[i] = Path.Combine(dir, buttons[i, 1]);
                // The script touches its own path plus ".opened". The stale marker is deleted and
                // the script made executable, so Process.Start can run it and only this run's
                // click can create the marker.
                File.WriteAllText(addresses[i], "#!/bin/sh\ntouch \"$0.opened\"\n");
                File.Delete(addresses[i] + ".opened");
                Process.Start("chmod", "+x \"" + addresses[i] + "\"").WaitForExit();
                Settings.Default[buttons[i, 1]] = addresses[i];
            }
            CtrlContact contact;
            using (RunningProgram program = StartOnContact(out contact))
            {
                // The label should read the localized "NEW_ApplicationVersion" string, then ": ",
                // then the product version.
                Assert.Equal(StringHandlerST.Instance.GetString("NEW_ApplicationVersion") + ": " + Application.ProductVersion,
                    program.Ui(() => Part<LabelX>(contact, "labelXAppVersion").Text));
                for (int i = 0; i < addresses.Length; i++)
                {
                    // The name is copied into a local declared inside the loop, so each lambda
                    // captures this iteration's button rather than the shared i.
                    string button = buttons[i, 0];
                    program.Ui(() => { Part<ButtonX>(contact, button).PerformClick(); return 0; });
                }
                // Polls because the started scripts run as separate processes.
                StartTests.WaitFor(() => addresses.All(a => File.Exists(a + ".opened")), "every address started");
            }
        }

        [Fact]
        public void SupportReportStopsAtTheZipLicenceRefusalAndShowsItsError()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // Counts existing report zips, or zero when there is no desktop folder, so the last
            // assert can check that none was added.
            int reports = Directory.Exists(desktop) ? Directory.GetFiles(desktop, "PTPrint_*.zip").Length : 0;
            string shown = null;
            CtrlContact contact;
            using (RunningProgram program = StartOnContact(out contact))
            {
                Answering(program, box =>
                {
                    shown = box.Controls.OfType<Label>().First().Text;
                    ((Button)box.Controls["buttonOK"]).PerformClick();
                }, () => Part<ButtonX>(contact, "buttonXSupportReport").PerformClick());
            }
            // A fresh Zip unlocked the same way gives the error text the dialog is expected to
            // show word for word.
            Chilkat.Zip zip = new Chilkat.Zip();
            zip.UnlockComponent("");
            Assert.Equal(zip.LastErrorText, shown);
            Assert.Equal(reports, Directory.Exists(desktop) ? Directory.GetFiles(desktop, "PTPrint_*.zip").Length : 0);
        }
    }
}
