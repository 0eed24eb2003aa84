/*
 * Drives real WinForms dialogs from a timer while run blocks in a modal loop. Every 100 ms the
 * timer offers each open form to the current step, which acts and returns true only on its own
 * form. Tests run the whole program, the input form alone, and Common.MessageBoxShow, then check
 * what was shown and returned.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// 画面もカレントディレクトリも共有するので順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GallaRel.Tests
{
	// 画面を実際に表示して操作するテスト (Xvfb上)
	public class FormTests {

		// 開いた画面を順に操作しながら処理を実行する。各手順は対象の画面の時だけ操作してtrueを返す
		static void Drive(Action run, params Func<Form, bool>[] steps)
		{
			int next = 0, ticks = 0;
			using (Timer timer = new Timer { Interval = 100 }) {
				timer.Tick += (s, e) => {
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) {
						// A matching step advances and returns, so at most one step acts per tick
						// and the next form has time to open.
						if (next < steps.Length && steps[next](f)) { next++; return; }
						// 10秒進まなければ閉じてテストを失敗させる
						if (++ticks > 100) f.Close();
					}
				};
				timer.Start();
				run();
			}
			// Fails if any step never matched, e.g. when the time-out closed the forms.
			Assert.Equal(steps.Length, next);
		}

		// 表示中の文字のボタンを押す
		static bool Click(Form f, string text)
		{
			// Single throws unless exactly one visible button has the text, so a missing or
			// duplicated caption fails the test.
			f.Controls.OfType<Button>().Single(b => b.Visible && b.Text == text).PerformClick();
			return true;
		}

		// 入力欄に入力する
		static bool Type(Form f, string text)
		{
			f.Controls.OfType<TextBox>().Single().Text = text;
			return true;
		}

		static string Message(Form f) => f.Controls.OfType<Label>().Single().Text;

		[Fact]
		public void StartRegistersTypedNumberAndShowsIt()
		{
			string shown = null;
			Drive(() => typeof(Common).Assembly.EntryPoint.Invoke(null, null),
				f => f is FrmInputStoreName && Type(f, "123") && Click(f, "登録"),
				f => { if (!(f is FrmMessageBox)) return false; shown = Message(f); return Click(f, "OK"); });
			Assert.Equal("店舗番号 123 を登録しました", shown);
		}

		[Fact]
		public void NotRegisteringLeavesZeroAndEmpty()
		{
			FrmInputStoreName frm = new FrmInputStoreName();
			Drive(() => frm.ShowDialog(),
				f => f is FrmInputStoreName && Type(f, "456") && Click(f, "登録しない"));
			Assert.Equal(0, frm.getRegFlg());
			Assert.Equal("", frm.getStoreNo());
		}

		[Fact]
		public void MessageBoxReturnsClickedButton()
		{
			string shown = null;
			Color color = Color.Empty;
			int buttons = 0, result = 0;
			Drive(() => result = Common.MessageBoxShow("確認", "YesNo", 1),
				f => {
					if (!(f is FrmMessageBox)) return false;
					shown = Message(f);
					color = f.Controls.OfType<Label>().Single().ForeColor;
					buttons = f.Controls.OfType<Button>().Count(b => b.Visible);
					return Click(f, "いいえ");
				});
			// 7 and 5 are DialogResult.No and Ignore; type 1 turns the label red, and YesNo shows
			// two buttons.
			Assert.Equal(7, result);
			Assert.Equal("確認", shown);
			Assert.Equal(Color.Red, color);
			Assert.Equal(2, buttons);

			// 日本語以外は英語のボタン名
			Common.languageNo = 0;
			try {
				Drive(() => result = Common.MessageBoxShow("retry?", "AbortRetryIgnore"),
					f => f is FrmMessageBox && Click(f, "Ignore"));
			} finally {
				Common.languageNo = 1;
			}
			Assert.Equal(5, result);
		}
	}
}
