/*
 * Builds the editor, the startup dialog and the demo window, then checks that each form's icon and
 * the editor's playback and sync button images come from the resources.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DemoEditor.Dialogs;
using Xunit;

namespace DemoEditor.Tests
{
    /// <summary>
    /// The forms load their icons and the editor its button images from the resources, through
    /// their own InitializeComponent.
    /// </summary>
    public class ResourcesTests
    {
        [Fact]
        public void FormsLoadTheirIconsAndTheEditorItsButtonImages()
        {
            using (Form1 editor = new Form1(new[] { "editmyass" }))
            using (StartupDialog dialog = new StartupDialog(new string[0]))
            using (DemoWindow window = new DemoWindow(null))
            {
                foreach (Form form in new Form[] { editor, dialog, window })
                    Assert.Equal(16, form.Icon.Width);
                foreach (string name in new[] { "buttonPlay", "buttonMute", "buttonFaster", "buttonSlower", "buttonToStart", "cbRecord", "checkBoxSynced" })
                {
                    // The buttons are private fields, so reflection fetches each by name. If a
                    // field is renamed, GetField returns null and the test fails with a
                    // NullReferenceException rather than an assertion.
                    Control button = (Control)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                    Assert.NotNull(button.BackgroundImage);
                }
            }
        }
    }
}
