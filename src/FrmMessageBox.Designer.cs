namespace GallaRel
{
	partial class FrmMessageBox
	{
		private System.ComponentModel.IContainer components = null;

		// 使用中のリソースを解放する
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 画面部品の初期化
		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.btn1 = new System.Windows.Forms.Button();
			this.btn2 = new System.Windows.Forms.Button();
			this.btn3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelMessage.Location = new System.Drawing.Point(20, 20);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(400, 110);
			this.labelMessage.TabIndex = 0;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btn1
			// 
			this.btn1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn1.Location = new System.Drawing.Point(15, 150);
			this.btn1.Name = "btn1";
			this.btn1.Size = new System.Drawing.Size(130, 48);
			this.btn1.TabIndex = 1;
			this.btn1.UseVisualStyleBackColor = true;
			this.btn1.Click += new System.EventHandler(this.btn_Click);
			// 
			// btn2
			// 
			this.btn2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn2.Location = new System.Drawing.Point(155, 150);
			this.btn2.Name = "btn2";
			this.btn2.Size = new System.Drawing.Size(130, 48);
			this.btn2.TabIndex = 2;
			this.btn2.UseVisualStyleBackColor = true;
			this.btn2.Click += new System.EventHandler(this.btn_Click);
			// 
			// btn3
			// 
			this.btn3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn3.Location = new System.Drawing.Point(295, 150);
			this.btn3.Name = "btn3";
			this.btn3.Size = new System.Drawing.Size(130, 48);
			this.btn3.TabIndex = 3;
			this.btn3.UseVisualStyleBackColor = true;
			this.btn3.Click += new System.EventHandler(this.btn_Click);
			// 
			// FrmMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 220);
			this.ControlBox = false;
			this.Controls.Add(this.btn3);
			this.Controls.Add(this.btn2);
			this.Controls.Add(this.btn1);
			this.Controls.Add(this.labelMessage);
			this.Name = "FrmMessageBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "メッセージ";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button btn1;
		private System.Windows.Forms.Button btn2;
		private System.Windows.Forms.Button btn3;
	}
}
