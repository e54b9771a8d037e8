/*
 * Tests the Form1 window by finding its controls by name and working them the way a user would.
 * Each test builds and shows a form, puts an eye height in TextBox1, clicks buttons or picks radio
 * buttons and list entries, then compares the three result boxes with exact strings, so the form's
 * rounding and formatting are checked too. Main is tested apart from the rest through an
 * Application.Idle hook.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace FreeSight.Tests
{
    public class Form1Tests
    {
        private static Form1 ShownForm(string eyeHeight)
        {
            var form = new Form1();
            // Showing the form matters because PerformClick raises Click only on a control that
            // can be selected, and Visible reports false for a child of a hidden form.
            form.Show();
            form.Controls["TextBox1"].Text = eyeHeight;
            return form;
        }

        private static void Click(Form1 form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        private static void Check(Form1 form, string radioButton)
        {
            ((RadioButton)form.Controls["GroupBox1"].Controls[radioButton]).Checked = true;
        }

        private static void AssertResults(Form1 form, string ground, string lineOfSight, string difference)
        {
            Assert.Equal(ground, form.Controls["TextBox2"].Text);
            Assert.Equal(lineOfSight, form.Controls["TextBox3"].Text);
            Assert.Equal(difference, form.Controls["TextBox4"].Text);
        }

        [Fact]
        public void Main_OpensTheWindow()
        {
            string title = null;
            EventHandler closeWhenIdle = null;
            // The handler unhooks itself first because Idle fires again and again, and it closes
            // the only window so that Main can return.
            closeWhenIdle = (sender, e) =>
            {
                Application.Idle -= closeWhenIdle;
                title = Application.OpenForms[0].Text;
                Application.OpenForms[0].Close();
            };
            Application.Idle += closeWhenIdle;
            Form1.Main();
            Assert.Equal("Hur långt ser jag?", title);
        }

        [Fact]
        public void Compute_WithMeanDiameter_FillsTheThreeResults()
        {
            using (var form = ShownForm("1000"))
            {
                Click(form, "Button2");
                // The third result is the second minus the first: 112858 − 112847 = 11.
                AssertResults(form, "112847", "112858", "11");
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("abc")]
        [InlineData("-1000")]
        [InlineData("1e10")]
        public void Compute_WithoutAUsableEyeHeight_DoesNothing(string eyeHeight)
        {
            using (var form = ShownForm(eyeHeight))
            {
                Click(form, "Button2");
                // Input that is empty, not a number, negative or too large must leave all three
                // results empty, and no exception may escape the click.
                AssertResults(form, "", "", "");
            }
        }

        [Fact]
        public void EarthDiameter_SetsTheRadiusOfTheNextComputation()
        {
            using (var form = ShownForm("1000"))
            {
                Check(form, "RadioButton2");
                Click(form, "Button2");
                // The radio buttons change only the next computation, so each choice is followed
                // by a click: 112956 − 112944 = 12 here, and 112761 − 112749 = 12 after the next
                // choice.
                AssertResults(form, "112944", "112956", "12");
                Check(form, "RadioButton3");
                Click(form, "Button2");
                AssertResults(form, "112749", "112761", "12");
            }
        }

        [Fact]
        public void Planet_SetsTheRadiusAndComputesAtOnce()
        {
            using (var form = ShownForm("1000"))
            {
                var planet = (ComboBox)form.Controls["ComboBox1"];
                var diameterGroup = form.Controls["GroupBox1"];
                // Setting SelectedIndex raises SelectedIndexChanged, which computes straight away
                // without Button2. The diameter group is hidden for the chosen entry, and the
                // differences are 58966 − 58943 = 23 and 377683 − 377679 = 4.
                planet.SelectedIndex = 1;
                AssertResults(form, "58943", "58966", "23");
                Assert.False(diameterGroup.Visible);
                planet.SelectedIndex = 2;
                AssertResults(form, "377679", "377683", "4");
                // Going back to the first entry shows the group again and gives the same
                // mean-diameter results as the first computation test.
                planet.SelectedIndex = 0;
                Assert.True(diameterGroup.Visible);
                AssertResults(form, "112847", "112858", "11");
            }
        }

        [Fact]
        public void Clear_EmptiesEveryTextBox()
        {
            using (var form = ShownForm("1000"))
            {
                Click(form, "Button2");
                Click(form, "Button1");
                Assert.Equal("", form.Controls["TextBox1"].Text);
                AssertResults(form, "", "", "");
            }
        }
    }
}
