namespace GallaRel
{
	partial class FrmInputStoreName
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
			this.btnReg = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textStoreNo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnReg
			// 
			this.btnReg.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnReg.Location = new System.Drawing.Point(25, 159);
			this.btnReg.Name = "btnReg";
			this.btnReg.Size = new System.Drawing.Size(132, 48);
			this.btnReg.TabIndex = 2;
			this.btnReg.Text = "登録";
			this.btnReg.UseVisualStyleBackColor = true;
			this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnClose.Location = new System.Drawing.Point(191, 159);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(132, 48);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "登録しない";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(38, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(233, 19);
			this.label1.TabIndex = 1;
			this.label1.Text = "店舗番号を登録してください";
			// 
			// textStoreNo
			// 
			this.textStoreNo.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textStoreNo.Location = new System.Drawing.Point(115, 92);
			this.textStoreNo.Name = "textStoreNo";
			this.textStoreNo.Size = new System.Drawing.Size(100, 31);
			this.textStoreNo.TabIndex = 1;
			// 
			// FrmInputStoreName
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(356, 252);
			this.ControlBox = false;
			this.Controls.Add(this.textStoreNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnReg);
			this.Name = "FrmInputStoreName";
			this.Text = "店舗番号登録";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button btnReg;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textStoreNo;
	}
}
