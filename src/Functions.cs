using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Interop.BRARENIAMediaSourceLib;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Management;
using System.Diagnostics;
using System.Media;
using LanleLia.Properties;

namespace LanleLia
{
	public class Functions
	{
		public enum FinishSound { Success, Stopped };

		public static void OpenDirectory(string path)
		{
			ProcessStartInfo info = null;
			try
			{        
				info = new ProcessStartInfo("Explorer");

				// Explorer is started directly rather than through the shell. Any launch failure
				// is swallowed below, so the caller never learns of it.
				info.UseShellExecute = false;                

				// Explorer's /select switch opens the parent folder with the file highlighted. The
				// path is appended without quotes.
				info.Arguments = @"/select," +  path;
				System.Diagnostics.Process.Start(info);
			}
			catch (Exception)
			{
            
			}
		}

		public static string ToShortPathName(string longName)
		{
			 uint BufferSize = 256;
			 StringBuilder BufferShortName = new StringBuilder((int)BufferSize);
			 
			 // The return value is ignored. If the short path does not fit in 256 characters, or
			 // the call fails, the result may be empty.
			 Win32.GetShortPathName(longName, BufferShortName, BufferSize);

			 return BufferShortName.ToString();
		}

		public static string ProfilesFolder
		{
			get
			{
				// This folder sits next to the executing assembly, not in a per-user location.
				return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Profiles");
			}
		}
		/// <summary>
		/// Проверяет папку конечного файла
		/// </summary>
		/// <param name="path">Папка конечного файла</param>
		public static bool CheckOutputFolder(string path)
		{
			string message = "";
			if (path == "")
			{
				message = CommonData.OutputPathEmpty;
			}
			else
			{
				try
				{
					// DriveInfo throws for a path that names no drive, such as a share or a
					// relative path; that is reported as a folder that cannot be created.
					if (new DriveInfo(path).DriveType == DriveType.CDRom)
					{
						message = CommonData.UnableCreateOnCD;
					}
					else
					{
						Directory.CreateDirectory(path);
					}
				}
				catch (Exception)
				{
					message = CommonData.OutputFolderNotExist;
				}
			}

			// A non-empty message means one of the checks failed. The user is told, and the caller
			// gets false.
			if (message != "")
			{
				MessageBox.Show(message
									, CommonData.Error
									, MessageBoxButtons.OK
									, MessageBoxIcon.Error);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Функция для открытия файла
		/// </summary>
		/// <param name="name">Имя файла</param>
		/// <param name="sourceFile">SourceFile, с которым все связывается</param>
		/// <param name="showMessage">Выводить ли сообщение при ошибке</param>
		/// <returns>Открылся ли файл</returns>
		public static bool OpenFile(string name, IMediaSourceFile sourceFile, bool showMessage)
		{
			string ext = Path.GetExtension(name).ToLowerInvariant();

			// The extension is lower-cased, so ".VOB" or ".IFO" are refused as well.
			if (ext == ".ifo" || ext == ".vob" || ext == ".bup")
			{
				if (showMessage)
				{
					MessageBox.Show(name + "\n\n" + CommonData.FileFormatNotSupported
						, CommonData.Information
						, MessageBoxButtons.OK
						, MessageBoxIcon.Information);
				}

				return false;
			}

			int result = sourceFile.Open(name);

			// Any nonzero result is treated as a broken installation, not as a bad file.
			if (result != 0)
			{
				if (showMessage)
				{
					MessageBox.Show(CommonData.ReinstallProgramm
						, CommonData.Error
						, MessageBoxButtons.OK
						, MessageBoxIcon.Error);
				}

				return false;
			}
			else if (result == 0 && sourceFile.Duration == 0)
			{
				if (showMessage)
				{
					MessageBox.Show(name + "\n\n" + CommonData.CannotReadFile
							, CommonData.Information
							, MessageBoxButtons.OK
							, MessageBoxIcon.Information);
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Загружает пресеты в комбо-бокс
		/// </summary>
		/// <param name="combobox">Комбо-бокс, куда загружаются пресеты</param>
		/// <param name="presets">Пресеты для загрузки</param>		
		public static void LoadPresetsToComboBox(ComboBox combobox, List<Preset> presets)
		{
			combobox.Items.Clear();

			foreach (Preset oPreset in presets)
			{
				combobox.Items.Add(new ComboBoxItem<Preset>(oPreset, oPreset.Name));
			}
		}

		/// <summary>
		/// Проигрывает звук успешного завершения или остановки
		/// </summary>
		/// <param name="sound">Проигрываемый звук</param>
		public static void PlayFinishSound(FinishSound sound)
		{
			System.IO.Stream str;
			switch (sound)
			{
				case FinishSound.Success:
					str = Resources.chimes;
					break;
				case FinishSound.Stopped:
					str = Resources.Information;
					break;
				default:
					str = Resources.Information;
					break;
			}

			using (str)
			using (SoundPlayer player = new SoundPlayer(str))
			{
				// PlaySync blocks the calling thread until the sound has finished.
				player.PlaySync();
			}
		}

		/// <summary>
		/// Создает папку для выхода в Personal - Мои Документы
		/// </summary>
		/// <param name="folderName">Папка, которую нужно создать</param>		
		/// <returns>Папка для вывода. Если возникла ошибка, то папка создается в корне текущего диска</returns>
		public static string GetOutputFolderPersonal(string folderName)
		{
			string folder = string.Empty;
			try
			{
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), folderName);
				Directory.CreateDirectory(folder);

				// The returned path always ends with a directory separator, so callers can append
				// a file name directly.
				folder += Path.DirectorySeparatorChar;
				return folder;
			}
			catch (Exception)
			{
				folder = Path.Combine(Path.GetPathRoot(Assembly.GetExecutingAssembly().Location), folderName);
				Directory.CreateDirectory(folder);

				folder += Path.DirectorySeparatorChar;
				return folder;
			}
		}

		/// <summary>
		/// Выключает компьютер
		/// </summary>
		/// <param name="reboot">Перезагружать или отключить</param>
		/// <param name="force">Принудительное завершение</param>
		/// <returns>Удалось ли запустить выключение</returns>
		public static bool Shoot(bool reboot, bool force)
		{
			System.Diagnostics.Process ps = new System.Diagnostics.Process();

			ps.StartInfo.FileName = "cmd.exe";
			// The -s switch shuts down, and -r replaces it when reboot is true. The return value
			// only reports whether cmd.exe started, not whether the shutdown succeeded.
			ps.StartInfo.Arguments = "/c shutdown -s";
			if (reboot)
			{
				ps.StartInfo.Arguments = "/c shutdown -r";
			}
			if (force)
			{
				ps.StartInfo.Arguments += " -f";
			}

			return ps.Start();
		}

		/// <summary>
		/// Загружает списки заданий или воспроизведения
		/// </summary>
		/// <param name="fileName">Имя файла для загрузки</param>
		/// <param name="listType">Тип списка (плейлист или пакетное преобразование)</param>
		/// <returns>Массив данных для загрузки</returns>
		public static ArrayList ParseList(string fileName, long listType)
		{
			ArrayList array = new ArrayList();

			using (StreamReader sr = new StreamReader(fileName))
			{
				string line = "";
				while ((line = sr.ReadLine()) != null)
				{
					// Lines naming files that do not currently exist are silently dropped. The
					// listType argument has no effect on parsing.
					if (File.Exists(line))
					{
						array.Add(line);
					}
				}
			}

			// An empty result is returned as null rather than an empty list, so callers must check
			// for null.
			if (array == null || array.Count == 0) return null;

			return array;
		}

		/// <summary>
		/// Возвращает таймпинг для папки 
		/// </summary>
		/// <param name="folder">Полный путь к папке</param>
		/// <returns>Таймпинг в формате DateTime</returns>
		public static DateTime GetFolderDate(string folder)
		{
			if (Directory.Exists(folder))
			{
				return Directory.GetCreationTime(folder);
			}
			else
			{
				// For a missing folder, the current time is returned instead of failing.
				return DateTime.Now;
			}
		}

		#region ИНФОРМАЦИЯ ПРИ ЗАПИСИ
		/// <summary>
		/// Конвертирует числовое значение в строку с разделением через пробелы
		/// </summary>	
		/// <param name="value">Число</param>	
		/// <returns>Строка с пробелами</returns>
		 public static string ConvertBytesToStringWithSpace(double value)
		{
			 // Fractional bytes are truncated toward zero before grouping, so 1234.9 becomes "1
			 // 234".
			 string StrValue = Convert.ToString((long)value);
			 int strLength = StrValue.Length;
			 // Spaces are inserted right to left in groups of three. For 1234567, spaces go in at
			 // index 4 and then at index 1, giving "1 234 567". A negative value such as -123456
			 // has a length of 7, so it becomes "- 123 456".
			 int insertIndex = strLength - 3;
			 while (strLength > 3)
			{
				StrValue = StrValue.Insert(insertIndex, " ");
				 insertIndex = insertIndex -3;
				 strLength = strLength - 3;
			}
			return StrValue;
		}
		#endregion

		#region "Язык"
		/// <summary> Возвращает строку языка </summary>
		/// <param name="langIndex">Номер строки, соотвествует пункту меню в меню языка</param>
		/// <returns>Строка языка, например 'ru-RU'</returns>
		public static string GetLocale(int langIndex)
		{
			// Indices match the order of items in the language menu. Unknown indices, including 0,
			// fall back to en-US.
			switch (langIndex)
			{
				case 1:
					return "en-US";
				case 2:
					return "de-DE";
				case 3:
					return "ja-JP";
				case 4:
					return "fr-FR";
				case 5:
					return "es-ES";
				case 6:
					return "pt-PT";
				case 7:
					return "ru-RU";
				case 8:
					return "ko-KR";
				case 9:
					return "zh-CN";
				case 10:
					return "it-IT";
				case 11:
					return "nl-NL";
				case 12:
					return "pl-PL";
				default:
					return "en-US";
			}
		}
		#endregion
	}

	[Serializable]
	[Flags]
	public enum LoadImageFlags : int
	{
		DefaultColor = 0x00000000,
		Monochrome = 0x00000001,
		Color = 0x00000002,
		CopyReturnOriginal = 0x00000004,
		CopyDeleteOriginal = 0x00000008,
		LoadFromFile = 0x00000010,
		LoadTransparent = 0x00000020,
		DefaultSize = 0x00000040,
		VgaColor = 0x00000080,
		LoadMap3DColors = 0x00001000,
		CreateDibSection = 0x00002000,
		CopyFromResource = 0x00004000,
		Shared = 0x00008000,
	}

	[Serializable]
	public enum ImageType : int
	{
		Bitmap = 0x0000,
		Icon = 0x0001,
		Cursor = 0x0002,
		EnhMetafile = 0x0003,
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct SHFILEINFO
	{
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		/// <summary>
		/// These fixed sizes must match the native structure layout for marshalling to work.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
		public string szTypeName;
	};

	/// <summary>
	/// Делегат для кнопочек громкости
	/// </summary>
	public delegate void DeviceVolumeAction(int aMask);
}
