/*
 * Builds table files by hand in the binary layout the loader reads: little-endian ints and longs,
 * and length-prefixed UTF-8 strings. It then checks what the info managers hold after loading.
 * Each test clears or swaps the shared managers first, since they keep rows from earlier loads.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Program.Tests
{
	public class TableTests
	{
		/// <summary>
		/// BinaryWriter's own string write uses a variable-length prefix; this helper writes a
		/// four-byte length before the bytes instead.
		/// </summary>
		static void WriteString(BinaryWriter w, string s)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			w.Write(bytes.Length);
			w.Write(bytes);
		}

		[Fact]
		public void TableFileIsReadRowAfterRowAndKeyedById()
		{
			string path = Path.GetTempFileName();
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(5042);
				WriteString(w, "Enter a name.");
				w.Write(0);
				w.Write(661);
				WriteString(w, "Cancel ({0})");
				w.Write(-1);
			}
			// Clearing first keeps rows from other loads out of the count of two.
			InfoMgr<LanguageInfo>.Instance.Clear();
			InfoMgr<LanguageInfo>.Instance.Init(path);
			File.Delete(path);

			Assert.Equal(2, InfoMgr<LanguageInfo>.Instance.InfoDic.Count);
			Assert.Equal("Enter a name.", InfoMgr<LanguageInfo>.Instance.GetInfo(5042).cn);
			// The uint overload finds the same row as the int key.
			Assert.Equal(-1, InfoMgr<LanguageInfo>.Instance.GetInfo(661u).pos);
			Assert.Null(InfoMgr<LanguageInfo>.Instance.GetInfo(1));
		}

		[Fact]
		public void RowWithInt64FieldsKeepsThemAndTheFieldsAfterThem()
		{
			string path = Path.GetTempFileName();
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				for (int level = 1; level <= 2; level++)
				{
					w.Write(level);
					for (int i = 0; i < 12; i++)
					{
						w.Write(i);
					}
					// For level 2 this is 10,000,000,000, past the int range, so only a 64-bit
					// read gives it back.
					w.Write(5000000000L * level);
					w.Write(-7L);
					w.Write(30);
					WriteString(w, "1#2");
					for (int i = 0; i < 4; i++)
					{
						w.Write(0);
					}
					w.Write(1L);
					w.Write(2L);
					w.Write(3L);
					w.Write(4);
					w.Write(5);
					w.Write(6);
					// The last field, 100 or 101, comes out right only if every field before it
					// was read at its own width.
					w.Write(99 + level);
				}
			}
			InfoMgr<LevelInfo>.Instance.Clear();
			InfoMgr<LevelInfo>.Instance.Init(path);
			File.Delete(path);

			LevelInfo second = InfoMgr<LevelInfo>.Instance.GetInfo(2);
			Assert.Equal(10000000000L, second.expStandard);
			Assert.Equal(-7L, second.practiceExp);
			Assert.Equal("1#2", second.levelExp);
			Assert.Equal(new long[] { 1L, 2L, 3L }, second.sealexp);
			Assert.Equal(101, second.maxTalentPoint);
			Assert.Equal(100, InfoMgr<LevelInfo>.Instance.GetInfo(1).maxTalentPoint);
		}

		[Fact]
		public void MissingTableFileIsSkippedAndTheOtherTablesStillLoad()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(dir, "text"));
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "text", "constdata.bin"))))
			{
				w.Write(455);
				WriteString(w, "30");
			}
			string readOnlyPath = FileHelper.Instance.readOnlyPath;
			Dictionary<int, LanguageInfo> languages = InfoMgr<LanguageInfo>.Instance.InfoDic;
			Dictionary<int, ConstData> constants = InfoMgr<ConstData>.Instance.InfoDic;
			// Empty dictionaries are swapped in and the old ones put back at the end, so other
			// tests keep their loaded tables.
			InfoMgr<LanguageInfo>.Instance.InfoDic = new Dictionary<int, LanguageInfo>();
			InfoMgr<ConstData>.Instance.InfoDic = new Dictionary<int, ConstData>();
			FileHelper.Instance.readOnlyPath = dir + "/";
			Singleton<ToolHelper>.Instance.PreLoadData();
			FileHelper.Instance.readOnlyPath = readOnlyPath;
			Directory.Delete(dir, true);

			Assert.Empty(InfoMgr<LanguageInfo>.Instance.InfoDic);
			Assert.Equal("30", InfoMgr<ConstData>.Instance.GetInfo(455).constdata);
			InfoMgr<LanguageInfo>.Instance.InfoDic = languages;
			InfoMgr<ConstData>.Instance.InfoDic = constants;
		}
	}
}
