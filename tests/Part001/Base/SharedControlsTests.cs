/*
 * Tests two helpers that panels share, without any device: the sub-item editor of ExtendedListView
 * and the UpdateSizeAndPos reply handler. The nested Panel subclass makes the protected
 * UpdateSizeAndPos callable and hands back the value it writes through its ref parameter.
 */
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Xunit;

namespace Tests.Part001.Base
{
    /// <summary>
    /// Classes in the "WinForms" xUnit collection run one after another rather than in parallel.
    /// </summary>
    [Collection("WinForms")]
    public class SharedControlsTests
    {
        private class Panel : DeviceControl
        {
            /// <summary>
            /// The value starts as null, so a reply the helper does not take comes back as null,
            /// which the last assertion of the position test relies on.
            /// </summary>
            public int? Update(RespEntry reply, NumericUpDown upDown, ref int min, ref int max)
            {
                int? value = null;
                UpdateSizeAndPos(reply, upDown, ref value, ref min, ref max);
                return value;
            }
        }

        [Fact]
        public void SubItemEditorKeepsTextOnAcceptAndDropsItOnCancel()
        {
            using (Form form = new Form())
            {
                ExtendedListView list = new ExtendedListView { Bounds = new System.Drawing.Rectangle(0, 0, 300, 200) };
                list.Columns.Add("Name", 100);
                list.Columns.Add("Value", 100);
                ListViewItem item = list.Items.Add("Brightness");
                item.SubItems.Add("64");
                TextBox editor = new TextBox { Visible = false };
                form.Controls.Add(list);
                form.Controls.Add(editor);
                form.Show();

                // Column 1 is the "Value" column, so the editor opens on the sub-item "64" and the
                // list records that item and that index.
                list.StartEditing(editor, item, 1);
                Assert.Same(item, list.ItemIndex);
                Assert.Equal(1, list.SubItemIndex);
                Assert.True(editor.Visible);
                Assert.Equal("64", editor.Text);

                editor.Text = "70";
                // Accepting writes the editor's text into the sub-item. The second edit, cancelled
                // at the EndEditing(false) call, leaves the "70" written here.
                list.EndEditing(true);
                Assert.Equal("70", item.SubItems[1].Text);
                Assert.False(editor.Visible);

                list.StartEditing(editor, item, 1);
                editor.Text = "99";
                list.EndEditing(false);
                Assert.Equal("70", item.SubItems[1].Text);
            }
        }

        [Fact]
        public void PositionReplyTakesLastFieldWidensRangeAndSetsItsEditor()
        {
            Panel panel = new Panel();
            NumericUpDown upDown = new NumericUpDown { Tag = CmdName.HorzPosition };
            int min = 0, max = 100;

            // "Hph2*-0120" gives its last field "-0120", which is -120. That is below min 0, so
            // min widens to -120 while max stays 100. A NumericUpDown's Minimum starts at 0, so
            // the helper must lower it for Value to reach -120.
            int? value = panel.Update(new RespEntry(CmdName.HorzPosition, "Hph2*-0120", "Hph", true), upDown, ref min, ref max);

            Assert.Equal(-120, value);
            Assert.Equal(-120, min);
            Assert.Equal(100, max);
            Assert.Equal(-120m, upDown.Value);

            // An error reply, with its valid flag false, sets nothing and yields null.
            Assert.Null(panel.Update(new RespEntry(CmdName.HorzPosition, "E13", "Hph", false), upDown, ref min, ref max));
        }
    }
}
