using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace NorreLix.Administrator
{
    public partial class frmMergeAccounts 
    {
         

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cmdMerge = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblName2 = new System.Windows.Forms.Label();
            this.lblName1 = new System.Windows.Forms.Label();
            this.txtAcc_2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAcc_1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdMerge
            // 
            this.cmdMerge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMerge.Location = new System.Drawing.Point(356, 84);
            this.cmdMerge.Name = "cmdMerge";
            this.cmdMerge.Size = new System.Drawing.Size(128, 23);
            this.cmdMerge.TabIndex = 4;
            this.cmdMerge.Text = "Merge Accounts";
            this.cmdMerge.UseVisualStyleBackColor = true;
            this.cmdMerge.Click += new System.EventHandler(this.cmdMerge_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(12, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(459, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Note: after merging the data all data of ACC2 will be moved into ACC1 and ACC2 wi" +
                "ll be deleted.";
            // 
            // lblName2
            // 
            this.lblName2.AutoSize = true;
            this.lblName2.Location = new System.Drawing.Point(160, 35);
            this.lblName2.Name = "lblName2";
            this.lblName2.Size = new System.Drawing.Size(87, 13);
            this.lblName2.TabIndex = 15;
            this.lblName2.Text = "Account Name 2";
            // 
            // lblName1
            // 
            this.lblName1.AutoSize = true;
            this.lblName1.Location = new System.Drawing.Point(160, 9);
            this.lblName1.Name = "lblName1";
            this.lblName1.Size = new System.Drawing.Size(87, 13);
            this.lblName1.TabIndex = 14;
            this.lblName1.Text = "Account Name 1";
            // 
            // txtAcc_2
            // 
            this.txtAcc_2.Location = new System.Drawing.Point(54, 32);
            this.txtAcc_2.MaxLength = 6;
            this.txtAcc_2.Name = "txtAcc_2";
            this.txtAcc_2.Size = new System.Drawing.Size(100, 20);
            this.txtAcc_2.TabIndex = 1;
            this.txtAcc_2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAcc_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "ACC2";
            // 
            // txtAcc_1
            // 
            this.txtAcc_1.Location = new System.Drawing.Point(54, 6);
            this.txtAcc_1.MaxLength = 6;
            this.txtAcc_1.Name = "txtAcc_1";
            this.txtAcc_1.Size = new System.Drawing.Size(100, 20);
            this.txtAcc_1.TabIndex = 0;
            this.txtAcc_1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAcc_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "ACC1";
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(11, 126);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(473, 174);
            this.txtLog.TabIndex = 5;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(54, 58);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(100, 20);
            this.dtpFrom.TabIndex = 2;
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(54, 84);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(100, 20);
            this.dtpTo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "From";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "To";
            // 
            // frmMergeAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 312);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.cmdMerge);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblName2);
            this.Controls.Add(this.lblName1);
            this.Controls.Add(this.txtAcc_2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAcc_1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLog);
            this.Name = "frmMergeAccounts";
            this.Text = "frmMergeAccounts";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
