/*
 * Shows the store-number input form modally, then confirms the number in a message box only if it
 * was registered.
 */
using System;

namespace GallaRel
{
	// プログラムの開始
	static class Program {

		[STAThread]
		static void Main()
		{
			// 店舗番号入力画面を表示する
			FrmInputStoreName frm = new FrmInputStoreName();
			frm.ShowDialog();
			// 登録された時は店舗番号を表示する
			if(frm.getRegFlg() == 1){
				Common.MessageBoxShow("店舗番号 " + frm.getStoreNo() + " を登録しました");
			}
		}
	}
}
