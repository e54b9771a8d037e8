/*
 * A single Windows Forms window works out how far one can see from an eye height typed into
 * TextBox1. The radius r is set by the radio buttons and the combo box. Compute reads r and the
 * height, then fills three result boxes: the straight tangent distance to the horizon, the arc
 * length along the surface, and the difference between the two. Each control field is wrapped by a
 * property whose setter hooks up that control's event handler. InitializeComponent assigns those
 * properties, so the form is fully wired once the constructor returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace FreeSight
{
    public class Form1 : Form
    {
        [AccessedThroughProperty("RadioButton1")]
        private RadioButton _RadioButton1;

        [AccessedThroughProperty("GroupBox1")]
        private GroupBox _GroupBox1;

        [AccessedThroughProperty("TextBox4")]
        private TextBox _TextBox4;

        [AccessedThroughProperty("Label4")]
        private Label _Label4;

        [AccessedThroughProperty("TextBox3")]
        private TextBox _TextBox3;

        [AccessedThroughProperty("Label3")]
        private Label _Label3;

        [AccessedThroughProperty("Button2")]
        private Button _Button2;

        [AccessedThroughProperty("TextBox2")]
        private TextBox _TextBox2;

        [AccessedThroughProperty("Label2")]
        private Label _Label2;

        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        [AccessedThroughProperty("RadioButton2")]
        private RadioButton _RadioButton2;

        [AccessedThroughProperty("TextBox1")]
        private TextBox _TextBox1;

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        [AccessedThroughProperty("RadioButton3")]
        private RadioButton _RadioButton3;

        [AccessedThroughProperty("ComboBox1")]
        private ComboBox _ComboBox1;

        /// <summary>
        /// Holds designer-created components to be released in Dispose; InitializeComponent never
        /// assigns it, so it stays null here.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Sphere radius shared by the selection handlers (writers) and Compute (reader), in the
        /// same unit as the entered height; a change only shows in the results on the next Compute.
        /// </summary>
        private double r;

        /// <summary>
        /// Eye height from the last Compute call; double.TryParse writes it even when parsing
        /// fails.
        /// </summary>
        private double h;

        /// <summary>
        /// Scratch value inside Compute: first the tangent length, then the sine of the central
        /// angle, then the angle in radians.
        /// </summary>
        private double svar;

        internal virtual TextBox TextBox2
        {
            get
            {
                return _TextBox2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBox2 != null)
                {
                }

                _TextBox2 = value;
                if (_TextBox2 != null)
                {
                }
            }
        }

        /// <summary>
        /// Setter pattern used by every control property: unhook the handler from the outgoing
        /// control, store the new one, hook the handler onto it. Reassigning a control therefore
        /// never leaves a stale or doubled subscription; Synchronized makes the swap take the
        /// instance lock.
        /// </summary>
        internal virtual Button Button1
        {
            get
            {
                return _Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Button1 != null)
                {
                    _Button1.Click -= Button1_Click;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += Button1_Click;
                }
            }
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread; Application.Run blocks
        /// until the form closes.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new Form1());
        }

        internal virtual ComboBox ComboBox1
        {
            get
            {
                return _ComboBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ComboBox1 != null)
                    _ComboBox1.SelectedIndexChanged -= ComboBox1_SelectedIndexChanged;

                _ComboBox1 = value;
                if (_ComboBox1 != null)
                    _ComboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;
            }
        }

        internal virtual RadioButton RadioButton3
        {
            get
            {
                return _RadioButton3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_RadioButton3 != null)
                    _RadioButton3.CheckedChanged -= RadioButton3_CheckedChanged;

                _RadioButton3 = value;
                if (_RadioButton3 != null)
                    _RadioButton3.CheckedChanged += RadioButton3_CheckedChanged;
            }
        }

        internal virtual RadioButton RadioButton2
        {
            get
            {
                return _RadioButton2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_RadioButton2 != null)
                    _RadioButton2.CheckedChanged -= RadioButton2_CheckedChanged;

                _RadioButton2 = value;
                if (_RadioButton2 != null)
                    _RadioButton2.CheckedChanged += RadioButton2_CheckedChanged;
            }
        }

        internal virtual RadioButton RadioButton1
        {
            get
            {
                return _RadioButton1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_RadioButton1 != null)
                    _RadioButton1.CheckedChanged -= RadioButton1_CheckedChanged;

                _RadioButton1 = value;
                if (_RadioButton1 != null)
                    _RadioButton1.CheckedChanged += RadioButton1_CheckedChanged;
            }
        }

        internal virtual GroupBox GroupBox1
        {
            get
            {
                return _GroupBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_GroupBox1 != null)
                {
                }

                _GroupBox1 = value;
                if (_GroupBox1 != null)
                {
                }
            }
        }

        internal virtual TextBox TextBox1
        {
            get
            {
                return _TextBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBox1 != null)
                {
                }

                _TextBox1 = value;
                if (_TextBox1 != null)
                {
                }
            }
        }

        internal virtual TextBox TextBox4
        {
            get
            {
                return _TextBox4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBox4 != null)
                {
                }

                _TextBox4 = value;
                if (_TextBox4 != null)
                {
                }
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Label1 != null)
                {
                }

                _Label1 = value;
                if (_Label1 != null)
                {
                }
            }
        }

        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Label2 != null)
                {
                }

                _Label2 = value;
                if (_Label2 != null)
                {
                }
            }
        }

        internal virtual Button Button2
        {
            get
            {
                return _Button2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Button2 != null)
                    _Button2.Click -= Button2_Click;

                _Button2 = value;
                if (_Button2 != null)
                    _Button2.Click += Button2_Click;
            }
        }

        internal virtual Label Label4
        {
            get
            {
                return _Label4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Label4 != null)
                {
                }

                _Label4 = value;
                if (_Label4 != null)
                {
                }
            }
        }

        internal virtual Label Label3
        {
            get
            {
                return _Label3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Label3 != null)
                {
                }

                _Label3 = value;
                if (_Label3 != null)
                {
                }
            }
        }

        internal virtual TextBox TextBox3
        {
            get
            {
                return _TextBox3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBox3 != null)
                {
                }

                _TextBox3 = value;
                if (_TextBox3 != null)
                {
                }
            }
        }

        public Form1()
        {
            Load += Form1_Load;
            // Gives r the same value RadioButton1 sets, so Compute has a radius before any
            // selection event fires.
            r = 6.368e+06;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal are owned components released; the finalizer path skips
            // managed objects.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with layout suspended. Controls are created through the properties, so
        /// the Click, CheckedChanged and SelectedIndexChanged handlers are attached as each one is
        /// assigned. Setting RadioButton1.Checked later also fires its handler, which sets r to the
        /// value it already has.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            TextBox1 = new TextBox();
            Label1 = new Label();
            Label2 = new Label();
            TextBox2 = new TextBox();
            Button2 = new Button();
            Label3 = new Label();
            TextBox3 = new TextBox();
            Label4 = new Label();
            TextBox4 = new TextBox();
            GroupBox1 = new GroupBox();
            RadioButton3 = new RadioButton();
            RadioButton2 = new RadioButton();
            RadioButton1 = new RadioButton();
            ComboBox1 = new ComboBox();
            Button1 = new Button();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            TextBox1.Location = new Point(32, 152);
            TextBox1.Name = "TextBox1";
            TextBox1.TabIndex = 1;
            TextBox1.Text = "";
            Label1.Location = new Point(32, 136);
            Label1.Name = "Label1";
            Label1.Size = new Size(100, 16);
            Label1.TabIndex = 2;
            Label1.Text = "Ögonhöjd (m)";
            Label2.Location = new Point(168, 136);
            Label2.Name = "Label2";
            Label2.Size = new Size(128, 16);
            Label2.TabIndex = 4;
            Label2.Text = "FriSikt-relativt marken (m)";
            TextBox2.Location = new Point(168, 152);
            TextBox2.Name = "TextBox2";
            TextBox2.Size = new Size(112, 20);
            TextBox2.TabIndex = 3;
            TextBox2.Text = "";
            Button2.Location = new Point(75, 182);
            Button2.Name = "Button2";
            Button2.Size = new Size(56, 23);
            Button2.TabIndex = 5;
            Button2.Text = "räkna ut";
            Label3.Location = new Point(168, 184);
            Label3.Name = "Label3";
            Label3.Size = new Size(128, 16);
            Label3.TabIndex = 7;
            Label3.Text = "FriSikt (m)";
            TextBox3.Location = new Point(168, 200);
            TextBox3.Name = "TextBox3";
            TextBox3.Size = new Size(112, 20);
            TextBox3.TabIndex = 6;
            TextBox3.Text = "";
            Label4.Location = new Point(168, 232);
            Label4.Name = "Label4";
            Label4.Size = new Size(128, 16);
            Label4.TabIndex = 9;
            Label4.Text = "skillnad";
            TextBox4.Location = new Point(168, 248);
            TextBox4.Name = "TextBox4";
            TextBox4.Size = new Size(64, 20);
            TextBox4.TabIndex = 8;
            TextBox4.Text = "";
            GroupBox1.Controls.AddRange(new Control[]
            {
                RadioButton3,
                RadioButton2,
                RadioButton1
            });
            GroupBox1.Location = new Point(24, 32);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(328, 48);
            GroupBox1.TabIndex = 10;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Beräknas på diametern vid";
            RadioButton3.Location = new Point(176, 16);
            RadioButton3.Name = "RadioButton3";
            RadioButton3.Size = new Size(64, 24);
            RadioButton3.TabIndex = 2;
            RadioButton3.Text = "polerna";
            RadioButton2.Location = new Point(96, 16);
            RadioButton2.Name = "RadioButton2";
            RadioButton2.Size = new Size(72, 24);
            RadioButton2.TabIndex = 1;
            RadioButton2.Text = "ekvatorn";
            RadioButton1.Checked = true;
            RadioButton1.Location = new Point(24, 16);
            RadioButton1.Name = "RadioButton1";
            RadioButton1.Size = new Size(56, 24);
            RadioButton1.TabIndex = 0;
            RadioButton1.TabStop = true;
            RadioButton1.Text = "medel";
            ComboBox1.DisplayMember = "2000";
            ComboBox1.Items.AddRange(new object[]
            {
                "Jorden",
                "Månen",
                "Jupiter"
            });
            ComboBox1.Location = new Point(184, 8);
            ComboBox1.Name = "ComboBox1";
            ComboBox1.Size = new Size(121, 21);
            ComboBox1.TabIndex = 11;
            ComboBox1.Text = "Välj planet!";
            ComboBox1.ValueMember = "2000";
            Button1.Location = new Point(309, 150);
            Button1.Name = "Button1";
            Button1.Size = new Size(47, 35);
            Button1.TabIndex = 12;
            Button1.Text = "Rensa";
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(384, 317);
            Controls.AddRange(new Control[]
            {
                Button1,
                ComboBox1,
                GroupBox1,
                Label4,
                TextBox4,
                Label3,
                TextBox3,
                Button2,
                Label2,
                TextBox2,
                Label1,
                TextBox1
            });
            Name = "Form1";
            Text = "Hur långt ser jag?";
            GroupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Recalculates with whatever height and radius are current.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            Compute();
        }

        /// <summary>
        /// Geometry: a tangent from height h above a sphere of radius r has length d =
        /// sqrt(h²+2rh), because (r+h)² = r² + d². The central angle θ satisfies sin θ = d/(r+h),
        /// and the surface arc is r·θ. Example with h = 2 and r = 6.368e6: d = sqrt(25472004) ≈
        /// 5046.98 and the arc ≈ 5046.98. Both round to 5047, so the difference shows 0.
        /// </summary>
        private void Compute()
        {
            // An empty box leaves the previous results untouched instead of showing an error.
            if (StringType.StrCmp(TextBox1.Text, "", false) == 0)
                return;
            // Rejects text that isn't a number in the current culture, as well as NaN and negative
            // heights. The last test ensures the rounded tangent fits the checked int cast used
            // below, so that conversion cannot overflow.
            if (!double.TryParse(TextBox1.Text, out h) || double.IsNaN(h) || h < 0.0 || Math.Sqrt(h * h + 2.0 * r * h) > int.MaxValue)
                return;
            svar = h * h + 2.0 * r * h;
            svar = Math.Sqrt(svar);
            // d/(r+h) is always between 0 and 1 for h ≥ 0, so Asin gets a valid argument.
            svar /= r + h;
            svar = Math.Asin(svar);
            // Arc length, r times the angle in radians, rounded to the nearest whole unit.
            TextBox2.Text = StringType.FromInteger(checked((int)Math.Round(svar * r)));
            TextBox3.Text = StringType.FromInteger(checked((int)Math.Round(Math.Sqrt(h * h + 2.0 * r * h))));
            // Reads the two rounded results back from their boxes, so the difference is between
            // the integers shown, not the unrounded values.
            TextBox4.Text = StringType.FromInteger(checked(IntegerType.FromString(TextBox3.Text) - IntegerType.FromString(TextBox2.Text)));
        }

        /// <summary>
        /// CheckedChanged fires both for the button being unchecked and for the one being checked;
        /// the Checked test lets only the newly selected button set r. None of these handlers calls
        /// Compute.
        /// </summary>
        private void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton1.Checked)
                r = 6.368e+06;
        }

        private void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton2.Checked)
                r = 6.379e+06;
        }

        private void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton3.Checked)
                r = 6.357e+06;
        }

        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 (nothing selected) matches no case, so r keeps its value and Compute still
            // runs.
            switch (ComboBox1.SelectedIndex)
            {
                case 0:
                    // Only the first item uses the radius choices. r is assigned directly rather
                    // than left to the radio button's handler, so it matches the first choice
                    // whatever Select does to the check state.
                    GroupBox1.Visible = true;
                    RadioButton1.Select();
                    r = 6.368e+06;
                    break;

                case 1:
                    // Hiding the group stops its radius choices from looking active for the other
                    // items; their checked state is kept but no longer affects r until the first
                    // item is picked again.
                    GroupBox1.Visible = false;
                    r = 1.738e+06;
                    break;

                case 2:
                    GroupBox1.Visible = false;
                    r = 7.13216e+07;
                    break;
            }

            // Refreshes the results for the new radius if a height is already entered; an empty
            // height box makes this a no-op.
            Compute();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears every TextBox directly on the form: the height input and all three results. It
        /// walks only top-level controls, so the GroupBox's children are not visited, and r and the
        /// combo-box choice stay as they are.
        /// </summary>
        private void ResetControls()
        {
            foreach (Control tx in Controls)
            {
                if (tx is TextBox)
                    tx.Text = "";
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            ResetControls();
        }
    }
}
