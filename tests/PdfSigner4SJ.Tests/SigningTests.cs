/*
 * Drives the signing form through Harness in xUnit tests and checks the PDFs it writes with
 * iTextSharp. Each test runs its steps through Harness.OnUiThread, builds an input folder of
 * generated PDFs, and clicks the form's handlers by name. Ready brings a form to the point where
 * it can sign, and AssertSigned reads each output file back. Results land in sibling folders named
 * after the input, such as a "(1)" output or a "(faildDir)" folder for failures, and are checked
 * once the form is disposed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using iTextSharp.text.pdf;

using Xunit;

namespace PdfSigner4SJ.Tests
{
    public class SigningTests
    {
        /// <summary>Each signature of the file: its page, its lower-left corner, and that it verifies.</summary>
        static void AssertSigned(string path, int[] pages, float lx, float ly)
        {
            // GetFieldPositions here returns a flat float array in which index 0 is the page and
            // indexes 1 and 2 are the lower-left x and y of the field's first widget, so only that
            // widget is checked.
            PdfReader reader = new PdfReader(path);
            var names = reader.AcroFields.GetSignatureNames();
            // Pages are compared in the order GetSignatureNames returns them, so a file signed on
            // pages 1 and 2 must list them as { 1, 2 }.
            Assert.Equal(pages, names.Select(n => (int)reader.AcroFields.GetFieldPositions(n)[0]).ToArray());
            foreach (string name in names)
            {
                float[] position = reader.AcroFields.GetFieldPositions(name);
                Assert.Equal(new[] { lx, ly }, new[] { position[1], position[2] });
                // Verify recomputes the signature over its signed byte range, so a changed or
                // truncated file fails here.
                Assert.True(reader.AcroFields.VerifySignature(name).Verify());
            }
        }

        static Harness Ready(string input, string output)
        {
            Harness h = new Harness();
            // Nothing else happens until m_bNetOK has become true; btmCheck_Click is then clicked
            // before any path is typed in.
            Assert.True(Harness.Until(() => h.Get<bool>("m_bNetOK")));
            h.Click("btmCheck_Click");
            h.Get<TextBox>("inputBox").Text = input;
            h.Get<TextBox>("outputBox").Text = output;
            return h;
        }

        [Fact]
        public void ChoosingAFolderListsItsPdfsProposesTheNextOutputAndEmptiesTheFailedFolder()
        {
            Harness.OnUiThread(() =>
            {
                // The "(3)" suffix lets the test check that the proposed output raises the number:
                // for a folder ending in "(3)" the output box must end in "(4)". Replace swaps
                // every "(3)" in the path.
                string input = Harness.NewFolder() + "(3)";
                Harness.MakePdf(Path.Combine(input, "a.pdf"), 1);
                Harness.MakePdf(Path.Combine(input, "sub", "b.pdf"), 1);
                // A stale file in the failed folder that must be gone after the folder is chosen.
                Harness.MakePdf(Path.Combine(input + "(faildDir)", "sub", "old.pdf"), 1);
                using (Harness h = new Harness())
                {
                    h.Folder = input;
                    h.Click("btn_SourceFiles_Click");
                    // The count is 2 because b.pdf in the subfolder counts along with a.pdf, while
                    // old.pdf in the sibling failed folder does not.
                    Assert.Equal("共计2个文件", h.Get<Label>("lb_File").Text);
                    Assert.Equal(input.Replace("(3)", "(4)"), h.Get<TextBox>("outputBox").Text);
                    Assert.False(File.Exists(Path.Combine(input + "(faildDir)", "sub", "old.pdf")));

                    // An empty sibling folder must produce the no-PDF message as the last thing
                    // shown.
                    h.Folder = Path.Combine(Path.GetDirectoryName(input), "empty");
                    Directory.CreateDirectory(h.Folder);
                    h.Click("btn_SourceFiles_Click");
                    Assert.Equal("当前目录没有pdf文件", h.Shown.Last());
                }
            });
        }

        [Fact]
        public void SignsTheTreeIntoTheOutputFolderAndCopiesFailuresToTheFailedFolder()
        {
            Harness.OnUiThread(() =>
            {
                string input = Harness.NewFolder();
                Harness.MakePdf(Path.Combine(input, "text.pdf"), 2);
                Harness.MakePdf(Path.Combine(input, "sub", "drawing.pdf"), 1);
                // A file with a .pdf name but text content, which is the one failure the summary
                // counts.
                File.WriteAllText(Path.Combine(input, "sub", "broken.pdf"), "not a pdf");
                // The output box starts empty; the output is expected in input + "(1)", the folder
                // proposed once the input folder is chosen.
                using (Harness h = Ready(input, ""))
                {
                    h.Folder = input;
                    h.Click("btn_SourceFiles_Click");
                    h.Get<RadioButton>("rdoall").Checked = true;
                    h.Click("ProcessBtn_Click");
                    Assert.StartsWith("签章完毕,总计签章3个文件，成功2个文件，失败1个文件", h.Shown.Last());
                }
                // PdfConfig.xml: "文本" design stamp at (250, 60), "图纸" design stamp at (250, 40).
                AssertSigned(Path.Combine(input + "(1)", "text.pdf"), new[] { 1, 2 }, 250, 60);
                // The subfolder layout is kept in the output, and this file gets the second
                // position in the comment above.
                AssertSigned(Path.Combine(input + "(1)", "sub", "drawing.pdf"), new[] { 1 }, 250, 40);
                Assert.True(File.Exists(Path.Combine(input + "(faildDir)", "sub", "broken.pdf")));
                // The broken file goes only to the failed folder, under the same relative path.
                Assert.False(File.Exists(Path.Combine(input + "(1)", "sub", "broken.pdf")));
            });
        }

        [Fact]
        public void PageOptionsPickTheFirstOrTheLastPage()
        {
            Harness.OnUiThread(() =>
            {
                string input = Harness.NewFolder();
                Harness.MakePdf(Path.Combine(input, "text.pdf"), 3);
                // One form signs twice: a 3-page file first with rdofirst into "(first)", then
                // with rdolast into "(last)", which must give pages 1 and 3.
                using (Harness h = Ready(input, input + "(first)"))
                {
                    h.Get<RadioButton>("rdofirst").Checked = true;
                    h.Click("ProcessBtn_Click");
                    h.Get<TextBox>("outputBox").Text = input + "(last)";
                    h.Get<RadioButton>("rdolast").Checked = true;
                    h.Click("ProcessBtn_Click");
                }
                AssertSigned(Path.Combine(input + "(first)", "text.pdf"), new[] { 1 }, 250, 60);
                AssertSigned(Path.Combine(input + "(last)", "text.pdf"), new[] { 3 }, 250, 60);
            });
        }

        [Fact]
        public void ProjectLeadStampsGoToTheProjectLeadPositionAndOtherStampsToTheReviewPosition()
        {
            Harness.OnUiThread(() =>
            {
                string input = Harness.NewFolder();
                Harness.MakePdf(Path.Combine(input, "drawing.pdf"), 1);
                using (Harness h = Ready(input, input + "(lead)"))
                {
                    ComboBox type = h.Get<ComboBox>("ddlType");
                    // Index 2 shows the project-lead choice; clicking with neither option checked
                    // must only show the prompt.
                    type.SelectedIndex = 2;
                    Assert.True(h.Get<RadioButton>("rdoisManager").Visible);
                    h.Click("ProcessBtn_Click");
                    Assert.Equal("请选择是否为项目负责人！", h.Shown.Last());

                    h.Get<RadioButton>("rdoisManager").Checked = true;
                    h.Click("ProcessBtn_Click");
                    type.SelectedIndex = 0;
                    // Changing the type back to index 0 clears the choice that was made.
                    Assert.False(h.Get<RadioButton>("rdoisManager").Checked);

                    type.SelectedIndex = 7;
                    h.Get<RadioButton>("rdoNoManager").Checked = true;
                    h.Get<TextBox>("outputBox").Text = input + "(other)";
                    h.Click("ProcessBtn_Click");
                }
                // Expected lower-left corners: (400, 40) for the lead stamp made at index 2 and
                // (100, 40) for the index 7 stamp made with rdoNoManager.
                AssertSigned(Path.Combine(input + "(lead)", "drawing.pdf"), new[] { 1 }, 400, 40);
                AssertSigned(Path.Combine(input + "(other)", "drawing.pdf"), new[] { 1 }, 100, 40);
            });
        }

        [Fact]
        public void AnOutputFolderInsideTheInputFolderIsRefused()
        {
            Harness.OnUiThread(() =>
            {
                string input = Harness.NewFolder();
                Harness.MakePdf(Path.Combine(input, "a.pdf"), 1);
                using (Harness h = Ready(input, Path.Combine(input, "out")))
                {
                    h.Click("ProcessBtn_Click");
                    Assert.Equal("已签文件夹和待签文件夹不能相同或者相互包含!", h.Shown.Last());
                }
                // The refusal comes before any signing, so nothing is written into the nested
                // folder.
                Assert.False(File.Exists(Path.Combine(input, "out", "a.pdf")));
            });
        }

        [Fact]
        public void AnAcceptedIncompleteConfigurationIsNotAskedAgain()
        {
            Harness.OnUiThread(() =>
            {
                string input = Harness.NewFolder();
                Harness.MakePdf(Path.Combine(input, "a.pdf"), 1);
                using (Harness h = Ready(input, input + "(1)"))
                {
                    // Zeroing lx of the first entry's cfgLocation3 makes the check for an
                    // incomplete position fail, and the Yes answer accepts it.
                    h.Get<Lib.PdfConfig>("m_pdfCfg").m_cfgList[0].cfgLocation3.lx = 0;
                    h.Answer = DialogResult.Yes;
                    h.Click("ProcessBtn_Click");
                    h.Click("ProcessBtn_Click");
                    // Two runs into the same output folder must show the incomplete-position
                    // warning once but finish both times.
                    Assert.Single(h.Shown, m => m.StartsWith("签章位置没有设置完成"));
                    Assert.Equal(2, h.Shown.Count(m => m.StartsWith("签章完毕")));
                }
            });
        }
    }
}
