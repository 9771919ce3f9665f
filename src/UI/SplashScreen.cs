/*
 * Displays a borderless, centred form with the program name and a fixed loading message, and
 * contains no logic of its own.
 */
using System.Drawing;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.UI.Properties;

namespace Welvevio.DataLayerGenerator.UI
{
    /// <summary>
    /// Shown while the connection page loads the saved connections and the servers.
    /// </summary>
    public class SplashScreen : Form
    {
        #region Private Variables

        private Label lblProgramName;

        private Label lblLoading;

        #endregion

        public SplashScreen()
        {
            InitializeComponent();

            // The name comes from the resources at construction, because the layout code leaves
            // this label empty.
            lblProgramName.Text = Resources.ProgramName;
        }

        private void InitializeComponent()
        {
            this.lblProgramName = new Label();
            this.lblLoading = new Label();
            this.SuspendLayout();
            // 
            // lblProgramName
            // 
            this.lblProgramName.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblProgramName.ForeColor = Color.White;
            this.lblProgramName.Location = new Point(12, 30);
            this.lblProgramName.Name = "lblProgramName";
            this.lblProgramName.Size = new Size(376, 35);
            this.lblProgramName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLoading
            // 
            this.lblLoading.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLoading.ForeColor = Color.White;
            this.lblLoading.Location = new Point(12, 80);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(376, 20);
            this.lblLoading.Text = "Loading connections and servers - Please wait ...";
            this.lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(49)))), ((int)(((byte)(92)))));
            this.ClientSize = new Size(400, 130);
            this.Controls.Add(this.lblProgramName);
            this.Controls.Add(this.lblLoading);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
