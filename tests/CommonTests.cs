/*
 * Unit tests for Common's helpers: saving and reading text files in different encodings, barcode
 * check digits, character-class and numeric input checks, time bands, star signs by month and day,
 * and amount formatting. Failures are expected as the string "NG".
 */
using System;
using System.IO;
using Xunit;

namespace GallaRel.Tests
{
	// Commonのテキスト・入力・数値処理のテスト
	public class CommonTests {

		[Fact]
		public void SavesAndReadsTextFiles()
		{
			string path = Path.GetTempFileName();
			Common common = new Common();
			try {
				// コード"U"はUTF-8
				Assert.Equal("OK", Common.saveTextFile("店舗", path, "U"));
				Assert.Equal("店舗", common.readTextFile(path, "utf-8"));
				// それ以外のコードとインスタンス版はShift_JIS (全角2バイト)
				Assert.Equal("OK", Common.saveTextFile("店舗", path, "S"));
				// Two characters at 2 bytes each give 4; the added ASCII "1" below makes 5.
				Assert.Equal(4, new FileInfo(path).Length);
				Assert.Equal("OK", common.saveTextFile("店舗1", path));
				Assert.Equal(5, new FileInfo(path).Length);
				Assert.Equal("店舗1", common.readTextFile(path));
				// 失敗は"NG"
				Assert.Equal("NG", Common.saveTextFile("店舗", path, null));
				Assert.Equal("NG", common.readTextFile(path + ".missing"));
				Assert.Equal("NG", common.readTextFile(path, "no-such-code"));
			} finally {
				File.Delete(path);
			}
		}

		[Fact]
		public void ChecksBarCodeCheckDigit()
		{
			// By EAN weighting, 4+0+2+4+6+8 = 24 plus 3×(9+1+3+5+7+9) = 102 gives 126, so the
			// check digit is 4; for 1300000000000, 1 + 3×3 = 10 gives 0.
			Assert.True(Common.CheckDejiCheck("4901234567894"));
			Assert.True(Common.CheckDejiCheck("49123456"));
			// 合計が10の倍数ならチェックディジットは0
			Assert.True(Common.CheckDejiCheck("1300000000000"));
			Assert.False(Common.CheckDejiCheck("4901234567895"));
			Assert.False(Common.CheckDejiCheck("49123457"));
		}

		[Fact]
		public void ChecksTypedInput()
		{
			Assert.True(Common.IsLatin('a') && Common.IsLatin('Z'));
			// 'ａ' is the full-width letter and is expected to be rejected.
			Assert.False(Common.IsLatin('1') || Common.IsLatin('ａ'));
			Assert.True(Common.isZenkaku("店舗ＡＢ"));
			Assert.False(Common.isZenkaku("店舗A"));
			Assert.True(Common.isHankaku("abc123ｱ"));
			Assert.False(Common.isHankaku("abc店"));
			Assert.True(Common.IsNumeric("1,000.5"));
			Assert.False(Common.IsNumeric("12a"));
			Assert.True(Common.IsPlus("0"));
			Assert.False(Common.IsPlus("-1"));
		}

		[Fact]
		public void ChecksTimeBandWithBothEndsAndAcrossMidnight()
		{
			// All times are HHmm relative to now; the band from +1 to -1 minute wraps past
			// midnight and so leaves out the current minute.
			DateTime now = DateTime.Now;
			string hhmm(int minutes) => now.AddMinutes(minutes).ToString("HHmm");
			// 両端を含む
			Assert.True(Common.IsTimeRangeCheck(hhmm(0), hhmm(0)));
			Assert.True(Common.IsTimeRangeCheck(hhmm(-1), hhmm(1)));
			// 開始が終了より後なら日を跨ぐ帯
			Assert.True(Common.IsTimeRangeCheck(hhmm(2), hhmm(1)));
			Assert.False(Common.IsTimeRangeCheck(hhmm(1), hhmm(-1)));
		}

		[Fact]
		public void FindsStarSign()
		{
			Assert.Equal("やぎ座", Common.FindConstellation("0120"));
			Assert.Equal("みずがめ座", Common.FindConstellation("0121"));
			Assert.Equal("かに座", Common.FindConstellation("0701"));
			Assert.Equal("いて座", Common.FindConstellation("1222"));
			Assert.Equal("やぎ座", Common.FindConstellation("1223"));
		}

		[Fact]
		public void ShowsAndReadsBackAmounts()
		{
			// With two decimals, amounts are integers in hundredths: 123456 shows as 1,234.56, and
			// CnvNumber strips separators, point and YenMark to give back the integer.
			Assert.Equal(2, Common.nfi.NumberDecimalDigits);
			Assert.Equal("1,234.56", Common.ToNumber(123456));
			Assert.Equal("12,345,678.91", Common.ToNumber(1234567891));
			Assert.Equal("123456", Common.CnvNumber("1,234.56"));
			Assert.Equal("1000", Common.CnvNumber(Common.YenMark + "10.00"));
		}
	}
}
