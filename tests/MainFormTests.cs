using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Xunit;

namespace BUSDOWN.Tests
{
    public class MainFormTests
    {
        private readonly Ui ui = new Ui();
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        private static void Add(mainForm form, string url)
        {
            form.txtFileName.Text = url;
            form.Button2.PerformClick();
        }

        [Fact]
        public void StartOpensTheWindowAndRestoresSavedSettings()
        {
            Interaction.SaveSetting("버스다운", "설정", "저장위치", dir);
            ui.Run(form =>
            {
                Assert.Equal("버스 다운로더", form.Text);
                Assert.Equal(dir, form.TextBox1.Text);
            });
        }

        [Fact]
        public void DownloadGetsEachCheckedItemInTurnAndSkipsAnUncheckedOne()
        {
            using (var server = new Server())
            {
                server.File("/a.bin", new byte[3000]);
                server.File("/c.bin", new byte[10]);
                server.File("/get", new byte[5000], "b.bin");
                ui.Run(form =>
                {
                    Add(form, server.Url + "a.bin");
                    Add(form, server.Url + "c.bin");
                    Add(form, server.Url + "get?id=2");
                    form.CheckedListBox1.SetItemChecked(1, false);
                    form.TextBox1.Text = dir;
                    form.btnDownload.PerformClick();
                    Ui.Until(() => ui.Boxes.Count > 0);
                });
                Assert.Equal(new[] { "다운로드 끝" }, ui.Boxes);
                Assert.Equal(new[] { "a.bin", "b.bin" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(5000, new FileInfo(Path.Combine(dir, "b.bin")).Length);
                Assert.DoesNotContain(server.Requests, r => r.RawUrl == "/c.bin");
            }
        }
    }
}
