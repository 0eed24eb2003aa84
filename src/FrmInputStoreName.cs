/*
 * Store-number entry form: the register button keeps the text box value and sets regFlg to 1
 * before closing, while the other button closes with regFlg 0; callers read both through the
 * getters afterwards.
 */
using System;
using System.Windows.Forms;

namespace GallaRel
{
	// 店舗番号入力フォーム
	public partial class FrmInputStoreName : Form {

		int regFlg=0;
        String StoreNo="";

		// コンストラクタ
		public FrmInputStoreName()
		{
			InitializeComponent();
		}

		// 登録ボタン押された時のイベント
		void btnReg_Click(object sender, EventArgs e)
		{
			// 画面の値を取得する
			StoreNo = textStoreNo.Text;
			regFlg=1;	// 登録押された
			// フォームを閉じる
			Close();
		}

		// close押された時のイベント
		void btnClose_Click(object sender, EventArgs e)
		{
			// フォームを閉じる
			Close();
		}

		// 表示した画面の登録処理かどうか
		public int getRegFlg(){
			return regFlg;
		}

		// 表示した画面の値を取得する
		public string getStoreNo(){
			return StoreNo;
		}

      }
}
