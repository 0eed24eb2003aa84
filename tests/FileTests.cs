/*
 * Tests Common's zipping, folder copy, rename, move and creation-time stamp. Each test gets a new
 * instance, so the constructor builds src/a.txt and src/sub/b.txt under a fresh GUID-named temp
 * folder and Dispose deletes it recursively.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GallaRel.Tests
{
	// Commonのファイル操作とZIP圧縮のテスト
	public class FileTests : IDisposable {

		readonly string dir = Path.Combine(Path.GetTempPath(), "gallarel-" + Guid.NewGuid().ToString("N"));

		public FileTests()
		{
			Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
			File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "A");
			File.WriteAllText(Path.Combine(dir, "src", "sub", "b.txt"), "B");
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		[Fact]
		public void ZipsFolderWithRelativeNamesAndWriteTimes()
		{
			// Even seconds are used because ZIP stores DOS times with 2-second resolution, so the
			// entry time can match exactly.
			DateTime written = new DateTime(2020, 1, 2, 3, 4, 6);
			File.SetLastWriteTime(Path.Combine(dir, "src", "a.txt"), written);
			string zip = Path.Combine(dir, "out.zip");

			Assert.Equal("OK", Common.zipFiles(zip, Path.Combine(dir, "src")));
			using (ZipFile zf = new ZipFile(zip)) {
				ZipEntry[] entries = zf.Cast<ZipEntry>().OrderBy(e => e.Name).ToArray();
				// Entries are named relative to the zipped folder, with forward slashes for
				// subfolders.
				Assert.Equal(new[] { "a.txt", "sub/b.txt" }, entries.Select(e => e.Name));
				Assert.Equal(written, entries[0].DateTime);
				Assert.Equal("B", new StreamReader(zf.GetInputStream(entries[1])).ReadToEnd());
			}
			Assert.Equal("NG", Common.zipFiles(zip, Path.Combine(dir, "missing")));
		}

		[Fact]
		public void CopiesFolderIntoNewDestination()
		{
			Common.DirectoryCopy(Path.Combine(dir, "src"), Path.Combine(dir, "dst"));
			Assert.Equal("B", File.ReadAllText(Path.Combine(dir, "dst", "sub", "b.txt")));
		}

		[Fact]
		public void RenamesAndMovesFiles()
		{
			Common common = new Common();
			Assert.Equal("OK", common.changeNameFile(Path.Combine(dir, "src") + "/", "a.txt", "c.txt"));
			Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "src", "c.txt")));
			// a.txt no longer exists after the rename, so renaming it again is expected to give
			// "NG".
			Assert.Equal("NG", common.changeNameFile(Path.Combine(dir, "src") + "/", "a.txt", "d.txt"));

			// ファイル名は元の場所と移動先フォルダでの名前の両方
			string cwd = Environment.CurrentDirectory;
			// fileMove gets a bare name, so the current directory is switched to src and restored
			// in finally for the other tests.
			Environment.CurrentDirectory = Path.Combine(dir, "src");
			try {
				common.fileMove("sub", new[] { "c.txt" });
			} finally {
				Environment.CurrentDirectory = cwd;
			}
			Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "src", "sub", "c.txt")));
		}

		[Fact]
		public void StampsCreationTime()
		{
			// yyyyMMddHHmm strings sort like the times they hold, so InRange can compare the stamp
			// with the minutes before and after the write.
			string before = DateTime.Now.ToString("yyyyMMddHHmm");
			string path = Path.Combine(dir, "new.txt");
			File.WriteAllText(path, "N");
			string stamp = new Common().getTimeStamp(path);
			Assert.Matches("^[0-9]{12}$", stamp);
			Assert.InRange(stamp, before, DateTime.Now.ToString("yyyyMMddHHmm"));
			Assert.Equal("NG", new Common().getTimeStamp(""));
		}
	}
}
