/*
 * Shows a message with up to three buttons. setArgument sets the label, splits a MessageBoxButtons
 * name such as "YesNo" into DialogResult names, places the used buttons and hides the rest.
 * btn_Click stores the clicked button's DialogResult number for getReturnValue and closes the
 * form.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GallaRel
{
	// メッセージ表示フォーム
	public partial class FrmMessageBox : Form {

		// 押されたボタンの値(DialogResultの番号)
		int returnValue=0;
		// 日本語のボタン名(DialogResultの番号順)
		static readonly string[] captionJp = {"", "OK", "キャンセル", "中止", "再試行", "無視", "はい", "いいえ"};

		// コンストラクタ
		public FrmMessageBox()
		{
			InitializeComponent();
		}

		// 表示する内容を設定する
		public void setArgument(int languageNo, int type, string message, string button){
			// メッセージを表示する
			labelMessage.Text = message;
			// 通常以外は警告表示
			if(type != 0){
				labelMessage.ForeColor = Color.Red;
			}
			// ボタン名(MessageBoxButtonsの名前)をボタン毎に分ける
			MatchCollection names = Regex.Matches(button, "OK|[A-Z][a-z]+");
			Button[] buttons = {btn1, btn2, btn3};
			// Each used button takes a 140-pixel slot, so with two names left = (440 - 280) / 2 =
			// 80.
			int left = (ClientSize.Width - names.Count * 140) / 2;
			for(int i=0;i<buttons.Length;i++){
				if(i >= names.Count){
					buttons[i].Visible = false;
					continue;
				}
				DialogResult result = (DialogResult)Enum.Parse(typeof(DialogResult), names[i].Value);
				buttons[i].Tag = result;
				// Language 1 picks the Japanese caption indexed by the DialogResult number, e.g.
				// No (7) gives いいえ.
				buttons[i].Text = languageNo == 1 ? captionJp[(int)result] : result.ToString();
				buttons[i].Left = left + i * 140;
			}
		}

		// ボタン押された時のイベント
		void btn_Click(object sender, EventArgs e)
		{
			// 押されたボタンの値を保持する
			returnValue = (int)(DialogResult)((Button)sender).Tag;
			// フォームを閉じる
			Close();
		}

		// 押されたボタンの値を取得する
		public int getReturnValue(){
			return returnValue;
		}
	}
}
