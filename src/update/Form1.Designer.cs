namespace update
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label downPercentLb;
        private System.Windows.Forms.Timer checkNewVerTimer;
        private System.Windows.Forms.ProgressBar downPercentPB;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.downPercentLb = new System.Windows.Forms.Label();
            this.checkNewVerTimer = new System.Windows.Forms.Timer(this.components);
            this.downPercentPB = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // downPercentLb
            // 
            this.downPercentLb.AutoSize = true;
            this.downPercentLb.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.downPercentLb.Location = new System.Drawing.Point(12, 9);
            this.downPercentLb.Name = "downPercentLb";
            this.downPercentLb.Size = new System.Drawing.Size(189, 20);
            this.downPercentLb.TabIndex = 0;
            this.downPercentLb.Text = "正在检查更新......";
            // 
            // checkNewVerTimer
            // 
            this.checkNewVerTimer.Enabled = true;
            this.checkNewVerTimer.Interval = 90000;
            this.checkNewVerTimer.Tick += new System.EventHandler(this.checkNewVerTimer_Tick);
            // 
            // downPercentPB
            // 
            this.downPercentPB.Location = new System.Drawing.Point(13, 38);
            this.downPercentPB.Name = "downPercentPB";
            this.downPercentPB.Size = new System.Drawing.Size(275, 14);
            this.downPercentPB.TabIndex = 1;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 62);
            this.Controls.Add(this.downPercentPB);
            this.Controls.Add(this.downPercentLb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "检测更新...";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
