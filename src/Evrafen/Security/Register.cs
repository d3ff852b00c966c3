/*
 * A dialog collects a code typed into three text boxes. Focus moves from the first box to the
 * second, and from the second to the third, once a box holds four characters. The Register button
 * only closes the form, and the caller then reads the joined code through GetCode.
 */
using System;
using System.Windows.Forms;

namespace Evrafen.Security
{
    public class Register: System.Windows.Forms.Form 
    {
        private System.ComponentModel.IContainer components = null;

        public Register()
        {
            InitializeComponent();
        }


        private void tbCode1_TextChanged(object sender, EventArgs e) {
            // Focus moves only when the length is exactly 4. Pasting five characters leaves focus
            // where it is, and nothing here limits a box to four characters.
            if (tbCode1.Text.Length == 4) {
                tbCode2.Focus();
            }
        }

        private void tbCode2_TextChanged(object sender, EventArgs e) {
            if (tbCode2.Text.Length == 4) {
                tbCode3.Focus();
            }
        }

        /// <summary>
        /// Closing does no checking of the entered text, so an empty or partial code still closes
        /// the dialog.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e) {
            Close();
        }

        public string GetCode() {
            // Boxes holding "ABCD", "EFGH" and "IJ" give "ABCD-EFGH-IJ", and three empty boxes
            // give "--".
            return tbCode1.Text + "-" + tbCode2.Text + "-" + tbCode3.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Register));
            this.btnRegister = new System.Windows.Forms.Button();
            this.tbCode1 = new System.Windows.Forms.TextBox();
            this.tbCode2 = new System.Windows.Forms.TextBox();
            this.tbCode3 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnRegister
            // 
            this.btnRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRegister.Location = new System.Drawing.Point(154, 91);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(100, 23);
            this.btnRegister.TabIndex = 0;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // tbCode1
            // 
            this.tbCode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCode1.Location = new System.Drawing.Point(28, 32);
            this.tbCode1.Name = "tbCode1";
            this.tbCode1.Size = new System.Drawing.Size(100, 29);
            this.tbCode1.TabIndex = 1;
            this.tbCode1.TextChanged += new System.EventHandler(this.tbCode1_TextChanged);
            // 
            // tbCode2
            // 
            this.tbCode2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCode2.Location = new System.Drawing.Point(154, 32);
            this.tbCode2.Name = "tbCode2";
            this.tbCode2.Size = new System.Drawing.Size(100, 29);
            this.tbCode2.TabIndex = 2;
            this.tbCode2.TextChanged += new System.EventHandler(this.tbCode2_TextChanged);
            // 
            // tbCode3
            // 
            this.tbCode3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCode3.Location = new System.Drawing.Point(280, 32);
            this.tbCode3.Name = "tbCode3";
            this.tbCode3.Size = new System.Drawing.Size(100, 29);
            this.tbCode3.TabIndex = 3;
            // 
            // Register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 150);
            this.Controls.Add(this.tbCode3);
            this.Controls.Add(this.tbCode2);
            this.Controls.Add(this.tbCode1);
            this.Controls.Add(this.btnRegister);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Register";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.TextBox tbCode1;
        private System.Windows.Forms.TextBox tbCode2;
        private System.Windows.Forms.TextBox tbCode3;
    }
}
