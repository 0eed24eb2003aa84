/*
 * Shared helpers for a Windows Forms app: saving and loading text files in Shift_JIS or UTF-8,
 * renaming, moving and copying files, zipping a folder, posting form data over HTTP and uploading
 * files over FTP, barcode check digits and character-width checks, time-window and zodiac lookups,
 * number formatting, and a wrapper around the app's own message dialog. Most file and network
 * helpers catch errors and report the strings "OK" or "NG", so callers must test the returned
 * string rather than catch exceptions. The static nfi format is shared by ToNumber, CnvNumber and
 * YenMark, and languageNo is passed to every message dialog.
 */
using System;
using System.IO;
using System.Text;
using System.Configuration;
using System.Windows.Forms;
using System.Net;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using System.Globalization;
using System.Drawing;
using System.Drawing.Printing;

namespace GallaRel {
/// <summary>
/// Has no instance state, so the instance helpers work the same on any new Common().
/// </summary>
internal class Common {

       public Common(){}

       //言語No.
       public static int languageNo = 1;
       /// <summary>
       /// A writable ja-JP number format built without user overrides (the false argument);
       /// ToNumber, CnvNumber and YenMark all read it, so changing its properties changes their
       /// output.
       /// </summary>
       public static NumberFormatInfo nfi = new CultureInfo("ja-JP", false).NumberFormat;
       /// <summary>
       /// Set once when the class initialises, so later changes to nfi.CurrencySymbol, or assigning
       /// a new nfi, do not update it.
       /// </summary>
       public static string YenMark = nfi.CurrencySymbol;

       /// <summary>
       /// One Shift_JIS encoder shared by isZenkaku and isHankaku to count bytes.
       /// </summary>
       private static Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");
       // コードプロパティ付保存
	   public static string saveTextFile(string dataRecs, string csvPath, String CODE) {
          // Any exception, including a null CODE or a bad path, is caught and reported as "NG"; an
          // existing file at csvPath is overwritten because append is false.
          try {
               //指定されたコードで保存する
               Encoding enc;
               // Only the exact upper-case "U" selects UTF-8; every other value, "u" included,
               // writes Shift_JIS.
               if(CODE.Equals("U")){
                  enc = Encoding.GetEncoding("utf-8");
               }else{
                  enc = Encoding.GetEncoding("shift_jis");
               }
               
               StreamWriter sw = new StreamWriter(csvPath, false, enc);

               //書き込む
               sw.Write(dataRecs);

               //閉じる。閉じるまで書き込まれない
               sw.Close();
               return "OK";
          }catch {
               return "NG";
          }
       }

	//テキストファイル保存
	public String saveTextFile(string dataRecs, string csvPath) {
		  // Behaves like the static overload called with any code other than "U": always
		  // Shift_JIS, overwriting the file, and returning "OK" or "NG".
		  try {
			   //Shift JISで保存する
			   Encoding enc = Encoding.GetEncoding("Shift_JIS");

			   StreamWriter sw = new StreamWriter(csvPath, false, enc);

			   //書き込む
			   sw.Write(dataRecs);

			   //閉じる。閉じるまで書き込まれない
			   sw.Close();
			   return "OK";
		  }catch{
			   return "NG";
		  }
	}

	//テキストファイル読込
	public String readTextFile(string csvPath){
		  try {
			   // Reads the whole file as Shift_JIS; on any failure the method returns the text
			   // "NG" instead of the file content.
			   StreamReader sr = new StreamReader(csvPath, Encoding.GetEncoding("Shift_JIS"));

			   //ファイルを末尾まで読み込む
			   string allData = sr.ReadToEnd();

			   //閉じる
			   sr.Close();
			   return allData;
		  }catch{
			   return "NG";
		  }
	}

       //テキストファイル読込
	public String readTextFile(string csvPath, String code){
		  try {
			   // code is an encoding name for Encoding.GetEncoding, such as "utf-8" or
			   // "shift_jis"; an unknown name throws inside the try and also yields "NG".
			   StreamReader sr = new StreamReader(csvPath, Encoding.GetEncoding(code));

			   //ファイルを末尾まで読み込む
			   string allData = sr.ReadToEnd();

			   //閉じる
			   sr.Close();
			   return allData;
		  }catch{
			   return "NG";
		  }
	}

       //ファイル名変更
	public String changeNameFile(string Path, string beforeName, string afterName){
		  try {
			   // Path is joined to each name by plain concatenation, so it must end with a
			   // directory separator, e.g. "out\" with "a.csv" gives "out\a.csv"; the move fails
			   // with "NG" if the new name already exists.
			   System.IO.File.Move(Path + beforeName,Path + afterName);
			   return "OK";
		  }catch{
			   return "NG";
		  }
	}
    
       /// <summary>
       /// Uses the file's creation time, not its last write time, formatted in local time as a
       /// 12-digit yyyyMMddHHmm string; errors give "NG".
       /// </summary>
       public String getTimeStamp(string csvPath){

              try{
                     DateTime timeStamp = System.IO.File.GetCreationTime(csvPath);
                     return timeStamp.ToString("yyyyMMddHHmm");
              }catch{
                     return "NG";
              }
       }

       // チェックディジットモジュール
       public static bool CheckDejiCheck(string barCode) {
              string calcStr = "";
              string checkDigit = "";
              string calc_barCode = "";
              int checkDigitNum = 0;
              
              if(barCode.Length==8){ // ８桁の場合
                     // Example: 49012347 pads to 000004901234, the weighted sum is 43, and 10 - 3
                     // gives 7, which matches the last digit, so the method returns true.
                     calc_barCode = "00000" + barCode.Substring(0,7);

                     // チェックディジットを取り出す
                     checkDigit = barCode.Substring(7,1);
                     int totalNum = 0;
                     for(int i=0;i<calc_barCode.Length;i++) {

                            if((i%2)==0) { //偶数
                                   totalNum = totalNum + Int32.Parse(calc_barCode.Substring(i, 1));
                            } else { // 奇数
                                   totalNum = totalNum + (Int32.Parse(calc_barCode.Substring(i, 1))*3);
                            }
                     }
                     // Gives the digit that brings the sum up to a multiple of 10; a remainder of
                     // 0 would give 10, which is turned into 0.
                     checkDigitNum = 10 - (totalNum % 10);
                     if(checkDigitNum == 10){
                            checkDigitNum = 0;
                     }

              } else { // 13桁の場合
                     // 最終桁のチェックディジットを外した部分を取得する
                     calcStr = barCode.Substring(0,12);

                     // チェックディジットを取り出す
                     checkDigit = barCode.Substring(12,1);
                     
                     // 偶数奇数チェック
                     int totalNum = 0;
                     // Example: for 4901234567894 the even-index digits sum to 24 and the
                     // odd-index digits to 34, so 24 + 34*3 = 126 and 10 - 6 = 4, which matches
                     // the last digit.
                     for(int i=0;i<calcStr.Length;i++) {

                            if((i%2)==0) { //偶数
                                   totalNum = totalNum + Int32.Parse(calcStr.Substring(i, 1));
                            } else { // 奇数
                                   totalNum = totalNum + (Int32.Parse(calcStr.Substring(i, 1))*3);
                            }
                     }
                     checkDigitNum = 10 - (totalNum % 10);
                     if(checkDigitNum==10){
                     checkDigitNum = 0;
                     }
              }

              // The comparison is done on strings, so the single character taken from the barcode
              // must equal the text of the computed digit.
              if(checkDigit.Equals(checkDigitNum.ToString())){
                  return true;
              }else{
                  return false;
              }
       }

       // 半角英字チェック
       public static bool IsLatin(char c)
       {
           // Only ASCII letters count; full-width and accented letters return false.
           return ('a' <= c && c <= 'z') || ('A' <= c && c <= 'Z');
       }
       
       // 全角チェック
       public static bool isZenkaku(String str) {
              // True when every character takes two Shift_JIS bytes; an empty string also returns
              // true, since 0 equals 0 * 2.
              return sjisEnc.GetByteCount(str) == str.Length * 2;
       }

       // 半角チェック
       public static bool isHankaku(String str) {
              // True when every character takes one Shift_JIS byte, as ASCII and half-width
              // katakana do; an empty string also returns true, and a mix of widths fails both
              // this check and isZenkaku.
              return sjisEnc.GetByteCount(str) == str.Length;
       }

       // 数字判定
       public static Boolean IsNumeric(string stTarget)
       {
           Double result;
           // NumberStyles.Any with a null provider uses the current culture, so input with a sign,
           // group separators, a currency symbol, surrounding spaces or an exponent, such as
           // "1e3", still counts as numeric.
           return Double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out result);
       }

       // 数字が正数？
       public static Boolean IsPlus(string stTarget)
       {
           // Zero counts as positive. The input must parse as an Int32, so "1.5" or text throws
           // instead of returning false.
           int num = Int32.Parse(stTarget);
           if(num < 0){
              return false;
           }else {
              return true;
           }
       }

       // 時間帯区分
       public static bool IsTimeRangeCheck(string startTime, string endTime)
       {
           System.DateTime dt = System.DateTime.Now;
           // The current local time as an HHmm integer, e.g. 09:05 becomes 905, so it compares
           // numerically with startTime and endTime given in the same form.
           int timeRange = Int32.Parse(dt.ToString("HHmm"));
           int startTimeRange = Int32.Parse(startTime);
           int endTimeRange = Int32.Parse(endTime);

           // 日を跨ぐか
           if(startTimeRange > endTimeRange){
                // A window whose start is after its end crosses midnight: a current time at or
                // before the end belongs to the next day and is shifted by 2400, along with the
                // end. Example: start 2200, end 0500 and now 0130 give 2530, which lies within
                // 2200..2900, so the result is true; at 1200 the time stays 1200, below 2200, so
                // the result is false.
                if(timeRange <= endTimeRange){
                   timeRange = timeRange + 2400;
                }
                endTimeRange = endTimeRange + 2400;  // 次の日になるので+2400
           }

           // Both bounds are inclusive, so a time equal to startTime or endTime counts as inside
           // the window.
           if(startTimeRange <= timeRange && endTimeRange >= timeRange){
              return true;
           } else {
              return false;
           }
       }

       // 星座を求める
       public static string FindConstellation(string mmdd){
              string zCode = "";
   
              // 月日の数値で対応する星座を判定する
              int MMDD = Int32.Parse(mmdd);
              // This test covers both ends of the year, up to 120 and from 1223 on, and the later
              // tests are upper bounds checked in order, so every parsed integer gets a sign and
              // zCode is never returned empty. Example: "0315" parses to 315, is above 220 and
              // matches 320.
              if(120 >= MMDD || MMDD >= 1223) {
                zCode = "やぎ座";
              }else if(220 >= MMDD) {
                zCode = "みずがめ座";
              }else if(320 >= MMDD) {
                zCode = "うお座";
              }else if(420 >= MMDD) {
                zCode = "おひつじ座";
              }else if(521 >= MMDD) {
                zCode = "おうし座";
              }else if(621 >= MMDD) {
                zCode = "ふたご座";
              }else if(723 >= MMDD) {
                zCode = "かに座";
              }else if(823 >= MMDD) {
                zCode = "しし座";
              }else if(923 >= MMDD) {
                zCode = "おとめ座";
              }else if(1022 >= MMDD) {
                zCode = "てんびん座";
              }else if(1122 >= MMDD) {
                zCode = "さそり座";
              }else if(1222 >= MMDD) {
                zCode = "いて座";
              }

              return zCode;
       }

       // ZIP圧縮
       public static string zipFiles(string zipFileName ,string zipFilesFolder){

              // Declared outside the try so the catch can close whatever is open; reader holds
              // only the stream of the most recent file.
              FileStream fsOut = null;
              FileStream reader = null;
              try{
                     //ファイルストリームを作成
                     fsOut = new FileStream(
                                          zipFileName,
                                          FileMode.Create,
                                          FileAccess.Write);
            
                     //Zipストリームを作成
                     ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(fsOut);

                     //圧縮レベルを設定(0:無圧縮～9:最高圧縮)
                     zipStream.SetLevel(9);

                     //フォルダ配下のすべてのファイルを取得
                     string[] filenames = Directory.GetFiles(
                                          zipFilesFolder,
                                          "*",
                                          System.IO.SearchOption.AllDirectories);

                     //ZIP内のパスを圧縮フォルダからの相対パスにする
                     ZipNameTransform zipNameTransform = new ZipNameTransform(zipFilesFolder);

                     // Files are found recursively, and each is stored under a name relative to
                     // zipFilesFolder, with its last write time, attributes and size set on the
                     // entry before its bytes are written.
                     foreach (string file in filenames)
                     {
                         //新規ZipEntryを作成
                         ZipEntry entry = new ZipEntry(zipNameTransform.TransformFile(file));

                         //ZipEntryにファイル情報をセット
                         FileInfo fileInfo = new FileInfo(file);
                         entry.DateTime = fileInfo.LastWriteTime;
                         entry.ExternalFileAttributes = (int)fileInfo.Attributes;
                         entry.Size = fileInfo.Length;
              
                         //Zipストリームに新規ZipEntryを追加
                         zipStream.PutNextEntry(entry);

                         //圧縮するファイルの読込ストリームを作成
                         reader = new FileStream(
                                              file,
                                              FileMode.Open,
                                              FileAccess.Read);
              
                         byte[] buffer = new byte[2048];
                         int readSize;
                         // Copies the file in 2048-byte chunks until Read returns 0 at end of
                         // file.
                         while ((readSize = reader.Read(buffer, 0, buffer.Length)) > 0)
                         {
                              zipStream.Write(buffer, 0, readSize);
                         }
                
                         //ファイルハンドルを解放
                         reader.Close();
                     }
            
                     //両ストリームを閉じる
                     zipStream.Finish();
                     // Finish writes the rest of the zip structure first, then zipStream is closed
                     // before the underlying fsOut.
                     zipStream.Close();
                     fsOut.Close();
                     return "OK";
              }catch{
                     // Any failure returns "NG" and may leave a partly written zip file behind.
                     //ファイルハンドルを解放
                     if(reader != null) reader.Close();
                     if(fsOut != null) fsOut.Close();
                     return "NG";
              }
       }

            // サーバ接続モジュール
            public String serverConnectURL(String URL, String postData){
                // Only WebException is caught and turned into "NG"; any other exception, such as
                // one raised while reading the PROJECT_NAME setting, reaches the caller.
                try {

                    // projectNameの取得
                    string PROJECT_NAME = ConfigurationManager.AppSettings["PROJECT_NAME"];

                    if(!PROJECT_NAME.Equals("")){
                       // Replaces every occurrence, e.g. with PROJECT_NAME "shop" the path
                       // "/receipt/send" becomes "/shop/send".
                       URL = URL.Replace("receipt", PROJECT_NAME);
                    }

                         WebRequest request;
                         Encoding enc = null;
                         // postData is sent as the ASCII bytes of the string, and ContentLength is
                         // set from that byte count.
                         var data = Encoding.ASCII.GetBytes(postData);
                         request = WebRequest.Create(URL);
                         request.Method = "POST";

                         // エンコードの設定
                         enc = Encoding.GetEncoding("utf-8");
                         // Adds a custom ENC header besides the form content type; the response
                         // body is read back as UTF-8.
                         request.Headers.Set("ENC", "utf-8");
                         request.ContentType = "application/x-www-form-urlencoded";
                         request.ContentLength = data.Length;
                         
                         //POSTするデータをStreamに書き込む
                         Stream requestStream = request.GetRequestStream();
                         requestStream.Write(data, 0, data.Length);
                         requestStream.Close();

                         // Get the response.
                         StreamReader receiveStream = new StreamReader(
                                              request.GetResponse().GetResponseStream(), enc );

                         //受信に成功した時に渡す
                         String value =receiveStream.ReadToEnd();
                         receiveStream.Close();

                         //渡されてきたStringを返す
                         return value;
                } catch( WebException) {
                         return "NG";
                }

            }
    
       // ファイル移動
       public String fileMove(String fileFolder, string[] fileName){
              try {
                     // Each name is both the source path and the name under fileFolder. The first
                     // failure stops the loop and returns "NG", and files moved before it stay moved.
                     for(int i=0;i<fileName.Length;i++){

                            FileInfo file1 = new FileInfo(fileName[i]);

                            //移動先ファイル名を指定して移動します。
                            file1.MoveTo(fileFolder + "/" + fileName[i]);
                     }
                     return "OK";

              }catch{
                     return "NG";
              }
       }
           //ファイルを送信
           public String ftpSend(String CENTER_SERVER_ADDRESS, String CENTER_LOGIN_ID, String CENTER_PASS,
                                  string[] zipFileName) {
          FtpWebRequest request = null;
          FileStream fileStrm = null;
          try {
              for(int i=0;i<zipFileName.Length;i++) {
                     request = (FtpWebRequest)
                              WebRequest.Create(
                                      new Uri("ftp://"+CENTER_SERVER_ADDRESS+"/"+zipFileName[i]));
                     request.Credentials =
                              new NetworkCredential(String.Format("{0}", CENTER_LOGIN_ID),
                                                           String.Format("{0}", CENTER_PASS));

                     // Each file uses active mode, binary transfer and a connection that is not
                     // kept alive.
                     request.Method = WebRequestMethods.Ftp.UploadFile;
                     request.KeepAlive = false;
                     request.UseBinary = true;
                     request.UsePassive = false;
                     Stream reqStrm = request.GetRequestStream();
                     fileStrm = new FileStream(zipFileName[i], FileMode.Open, FileAccess.Read);
                     byte[] buffer = new byte[1024];
                     // Streams the file in 1024-byte blocks; Read returning 0 marks its end.
                     while (true) {
                         int readBytes = fileStrm.Read(buffer, 0, buffer.Length);
                         if (readBytes == 0)
                         break;
                         reqStrm.Write(buffer, 0, readBytes);
                     }
                     fileStrm.Close();
                     // The request stream is closed before GetResponse, which completes the upload
                     // and returns the server status printed below.
                     reqStrm.Close();
              
                     //接続を開く
                     FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                     //ステータスを表示
                     Console.WriteLine("{0}: {1}",
                     response.StatusCode,
                     response.StatusDescription);
                
                     //閉じる
                     response.Close();
              }
              return "OK";

          }catch{
                   //送信を中止して閉じる
                   if(fileStrm != null) fileStrm.Close();
                   // Abort cancels the request for the file that was being sent when the failure
                   // happened.
                   if(request != null) request.Abort();
                   return "NG";
          }
           }

           // 数値形式へ変換
           public static string ToNumber(long inputNumber){

              string number;

              // 文字列に変換
              number = inputNumber.ToString();

              // 小数点以下の桁数が0の場合
              if (nfi.NumberDecimalDigits == 0){
                  // With no decimal digits the value is formatted with group separators only, e.g.
                  // 123456 gives "123,456".
                  number = inputNumber.ToString("N", nfi);   
              }else if(nfi.NumberDecimalDigits > 0){
                   // Otherwise inputNumber is taken as an amount in the smallest unit and divided
                   // by 10 to the power of NumberDecimalDigits; e.g. with 2 digits, 123456 becomes
                   // 1234.56 and formats as "1,234.56".
                   decimal amount = inputNumber;
                   // nfi.NumberDecimalDigitsの値が小数点の位置
                   amount = amount / (decimal)Math.Pow(10, nfi.NumberDecimalDigits);

                   number = amount.ToString("N", nfi);
              }
              
              // NumberFormatInfo does not allow a negative NumberDecimalDigits, so one of the two
              // branches always replaces the plain ToString result.
              return number;
           }

           // 数値戻し形式変換
           public static string CnvNumber(string inputString){
                  // Turns ToNumber output back into plain digits, e.g. "1,234.56" becomes
                  // "123456"; the comma and period removed are fixed characters, not nfi's
                  // separators.
                  return inputString.Replace(",","").Replace(".", "").Replace(Common.nfi.CurrencySymbol,"");
           }

           /// <summary>
           /// Each overload creates a new FrmMessageBox, passes languageNo, the type, the message
           /// and the button text to setArgument, shows it as a modal dialog and returns
           /// getReturnValue. Overloads without a type use 0, and those without a button use "OK".
           /// </summary>
           public static int MessageBoxShow(string message, string button, int type){
              FrmMessageBox fmb = new FrmMessageBox();

              fmb.setArgument(
                         Common.languageNo,
                         type, // 通常の表示は0
                         message, // 表示するメッセージ
                         button); // 表示するボタン


              // ShowDialog blocks, so getReturnValue is read only after the dialog has closed.
              fmb.ShowDialog();
              return fmb.getReturnValue();
           }

           public static int MessageBoxShow(string message, string button){
              FrmMessageBox fmb = new FrmMessageBox();

              fmb.setArgument(
                         Common.languageNo,
                         0, // 通常の表示は0
                         message, // 表示するメッセージ
                         button); // 表示するボタン


              fmb.ShowDialog();
              return fmb.getReturnValue();
           }

           public static int MessageBoxShow(string message, int type){
                  FrmMessageBox fmb = new FrmMessageBox();

                  fmb.setArgument(
                             Common.languageNo,
                             type, // 通常の表示は0
                             message, // 表示するメッセージ
                             "OK"); // 表示するボタン


                  fmb.ShowDialog();
                  return fmb.getReturnValue();
           }

           public static int MessageBoxShow(string message){
                  FrmMessageBox fmb = new FrmMessageBox();

                  fmb.setArgument(
                             Common.languageNo,
                             0, // 通常の表示は0
                             message, // 表示するメッセージ
                             "OK"); // 表示するボタン


                  fmb.ShowDialog();
                  return fmb.getReturnValue();
           }
           // ディレクトリの内容のコピー
           public static void DirectoryCopy(String sourcePath, String destinationPath)
           {
               // コピー先のディレクトリがなければ作成する
               System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(sourcePath);
               // A missing destination is created and only then given the source's attributes,
               // after Refresh reloads its state; an existing destination keeps its own
               // attributes.
               System.IO.DirectoryInfo Newdi = new System.IO.DirectoryInfo(destinationPath);

               if (Newdi.Exists == false)
               {
                   Newdi.Create();
                   Newdi.Refresh();
                   Newdi.Attributes = di.Attributes;
               }

               // ファイルのコピー
               foreach (System.IO.FileInfo fileinfo in di.GetFiles())
               {
                   // 同じファイルが存在していたら、常に上書きする
                   fileinfo.CopyTo(Newdi.FullName + @"\" + fileinfo.Name, true);
               }

               // ディレクトリのコピー（再帰を使用）
               foreach (System.IO.DirectoryInfo directoryInfo in di.GetDirectories())
               {
                   // Recurses into each subdirectory with backslash-joined paths to copy the whole
                   // tree; files already in the destination are overwritten, and files that exist
                   // only there are left in place.
                   DirectoryCopy(directoryInfo.FullName, Newdi.FullName + @"\" + directoryInfo.Name);
               }
           }
}
}
