using BrateVia;
using CysaVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The link delegator (001, BrateViaPlus.exe): a link file as AttachmentReplacementManager
    /// writes it is handed on to the desktop's opener (xdg-open, here a script that notes its
    /// argument); a link to a file that is gone is refused.
    /// </summary>
    public class LinkDelegatorTests
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "LinkDelegatorTests-" + Guid.NewGuid().ToString("N"));

        private string MakeLink(string target)
        {
            Directory.CreateDirectory(mFolder);
            string link = Path.Combine(mFolder, "Rechnung.pdf" + AttachmentReplacementManager.cAttachmentLinkExtension);
            File.WriteAllBytes(link, AttachmentReplacementManager.BuildLinkFileContent(target));
            return link;
        }

        [Fact]
        public void OpenHandsTheLinkedFileToTheDesktop()
        {
            string target = Path.Combine(mFolder, "Rechnung 4711.pdf");
            string link = MakeLink(target);
            File.WriteAllText(target, "Rechnung");
            string noted = Path.Combine(mFolder, "opened.txt");
            string opener = Path.Combine(mFolder, "xdg-open");
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > \"" + noted + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", mFolder + ":" + path);
            try
            {
                LinkDelegator.ProcessLink(link, LinkDelegation.Tasks.Open);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            for (int i = 0; i < 100 && !File.Exists(noted); i++)
                Thread.Sleep(100);
            Assert.Equal(target, File.ReadAllText(noted).Trim());
        }

        [Fact]
        public void LinkToAFileThatIsGoneIsRefused()
        {
            string target = Path.Combine(mFolder, "weg.pdf");
            var ex = Assert.Throws<FileNotFoundException>(() => LinkDelegator.ProcessLink(MakeLink(target), LinkDelegation.Tasks.Open));
            Assert.Equal(target, ex.FileName);
        }
    }
}
