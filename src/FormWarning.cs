/*
 * Shows a modal warning with a title, a message, an optional page-length input and an optional
 * Cancel button. The caller sets Title, Message, ShowCancel and ShowPageLength before showing the
 * form. Load copies them into the controls. When the form closes, the entered length is stored in
 * Length and DialogResult tells OK from Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CX1200Test
{
    public partial class FormWarning : Form
    {
        public FormWarning()
        {
            InitializeComponent();
        }

        string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Filled only when the form closes. Any value set before the form is shown gets
        /// overwritten then.
        /// </summary>
        double _length;
        public double Length
        {
            get { return _length; }
            set { _length = value; }
        }
        bool _showCancel;
        public bool ShowCancel
        {
            get { return _showCancel; }
            set { _showCancel = value; }
        }

        bool _showPageLength;
        public bool ShowPageLength
        {
            get { return _showPageLength; }
            set { _showPageLength = value; }
        }

        string _message;
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private void FormWarning_Load(object sender, EventArgs e)
        {
            labelXTitle.Text = _title;
            labelXMsg.Text = _message;

            if (_showPageLength)
            {
                doubleInputPageLength.Visible = true;
                labelXPageLength.Visible = true;
            }
            else
            {
                doubleInputPageLength.Visible = false;
                labelXPageLength.Visible = false;
            }

            // Without Cancel, the Ok button is centred on the outer form Width, not the client
            // width. For example, a Width of 650 and a button width of 182 give x = 325 − 91 =
            // 234.
            if (!_showCancel)
            {
                panelEx1.Visible = false;
                panelExGo.Location = new System.Drawing.Point(this.Width / 2 - panelExGo.Width / 2, panelExGo.Location.Y);
            }
            else
            {
                panelEx1.Visible = true;
            }
        }

        /// <summary>
        /// Runs on every close, whether by Ok, by Cancel or by the window's close box, so Length is
        /// set even after a cancel. It is 0 when the input is hidden, and otherwise whatever the
        /// input holds, which the designer limits to 0 to 36.
        /// </summary>
        private void FormWarning_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_showPageLength)
                Length = doubleInputPageLength.Value;
            else
                Length = 0.0;
        }


        private void panelExGo_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
