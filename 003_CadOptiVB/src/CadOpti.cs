using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading; /*v2.02*/

namespace CadOptiVB
{
	/// <summary>
	/// Класс реализует обертку библиотеки оптимизации для среды текущих платф.
	/// Класс явл. "оболочкой" для библ. оптимизации CadOpti.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class CadOpti : IDisposable
	{
		// флаг вызова Dispose
		private bool disposed = false;

		// библ. оптимизации
		private RalneVo.CadOpti.v2.CadOpti myOpti;

		// конструктор / v2.01.01 -> вызов в потоке
		public CadOpti()
		{
            // clone current culture settings /*v2.02*/
            System.Globalization.CultureInfo ci =
                (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();

            // set number decimal separator to "." /*v2.02*/
            ci.NumberFormat.NumberDecimalSeparator = ".";
            ci.NumberFormat.NumberGroupSeparator = "";

            // apply format settings /*v2.02*/
            Thread.CurrentThread.CurrentCulture = ci;

			// v2.01.01
			myOpti = new RalneVo.CadOpti.v2.CadOpti();
		}

		// destructor
		~CadOpti()
		{
			Dispose(false);
			myOpti = null;
		}

		#region Dispose Pattern

		// реализует интерфейс IDisposable
		public void Dispose()
		{
			Dispose(true);
		}

		// v2.01.01
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Dispose managed resources.
				if (disposing && myOpti != null)
					myOpti.Dispose();

				// Note disposing has been done.
				disposed = true;
			}
		}

		#endregion

		#region свойства

		// свойство = версия библиотеки оптимизации
		public string Version
		{
			get { try { return (myOpti != null) ? myOpti.Version : string.Empty; } catch { return string.Empty; } }
		}

		// Ключ лицензии
		public string LicenseKey
		{
			set { if (myOpti != null) myOpti.LicenseKey = value; }
		}

		// свойство = для получения времени последнего обновления
		public string UpdateTime
		{
			get { if (myOpti == null) return string.Empty; return myOpti.UpdateTime; }
		}

		// свойство = статус подключения клиентской среды к библиотеке оптимизации
		// это свойство может быть проверено до вызова Optimize,ComputePntAbsolute,ComputeLineAbsolute
		// для определения того, готова ли данная библиотека к работе или нет
		public bool IsValidInit
		{
			get { if (myOpti == null) return false; return myOpti.IsValidInit; }
		}

		// свойство = фильтр импорта библиотеки оптимизации
		public string ImportFilter
		{
			get { if (myOpti == null) return string.Empty; return myOpti.ImportFilter; }
		}

		// разрешение обновления
		public bool EnableUpdate
		{
			get { if (myOpti == null) return false; return myOpti.EnableUpdate; }
			set { if (myOpti != null) myOpti.EnableUpdate = value; }
		}

		// Автоматическое открытие файла раскроя (файл-модели) с деталями
		public bool OptiOpen
		{
			get { if (myOpti == null) return false; return myOpti.OptiOpen; }
			set { if (myOpti != null) myOpti.OptiOpen = value; }
		}
		// флаг повторного (циклического) раскроя
		public bool OptiLoop
		{
			get { if (myOpti == null) return false; return myOpti.OptiLoop; }
			set { if (myOpti != null) myOpti.OptiLoop = value; }
		}

		// свойство = получить полное имя (с путем) файла-модели раскроя
		public string ModelFile
		{
			get { if (myOpti == null) return string.Empty; return myOpti.ModelFile; }
		}
		// Надпись на детали
		public bool OptiLabel
		{
			get { if (myOpti == null) return false; return myOpti.OptiLabel; }
			set { if (myOpti != null) myOpti.OptiLabel = value; }
		}
		// Путь к файлу с надписью на детали
		public string LabelFile
		{
			get { if (myOpti == null) return string.Empty; return myOpti.LabelFile; }
		}
		// флаг режима OptiImportPlus
		public bool OptiImportPlus
		{
			get { if (myOpti == null) return false; return myOpti.OptiImportPlus; }
			set { if (myOpti != null) myOpti.OptiImportPlus = value; }
		}
		// Путь к файлу c дополнениями мастера OptiImportPlus
		public string ImportPlusFile
		{
			get { if (myOpti == null) return ""; return myOpti.ImportPlusFile; }
		}

		#endregion

		#region методы обертки

		// загружает и/или обновляет внутренние данные библиотеки оптимизации
		// newFolder - имя папки обновлений
		// newMachine - имя станка
		public void UpdateAll(string newFolder, string newMachine)
		{
			if (myOpti != null) myOpti.UpdateAll(newFolder, newMachine);
		}

		// получить информацию о текущем типе ключа защиты
		// keyType - тип ключа
		// keyAmbient - кол-во сред работы ключа
		// keyLevel - кол-во уровней работы ключа
		// keyError - инфо об ошибке
		public bool ReadKey(ref short keyType, ref short keyAmbient, ref short keyLevel, ref int keyError)
		{
			if (myOpti != null) return myOpti.ReadKey(ref keyType, ref keyAmbient, ref keyLevel, ref keyError);
			keyType = 0; keyAmbient = 0; keyLevel = 0; keyError = 0;
			return false;
		}

		// инициализация режима по файлам настроек (setting, setting_run, settingMatrix)
		public void InitMode(string szSetting, string szSettingRun, string szSettingMatrix)
		{
			if (myOpti != null)
				myOpti.InitMode(szSetting, szSettingRun, szSettingMatrix);
		}

		// путь к конфигурации деталей
		public string PathPieceConfig()
		{
			return (myOpti != null) ? myOpti.PathPieceConfig() : "";
		}

		// получить технологическую ориентацию
		public bool TecnoOriented(ref string stTecno)
		{
			stTecno = string.Empty;
			return (myOpti != null && myOpti.TecnoOriented(ref stTecno));
		}

		// получить цвет рабочей операции
		public System.Drawing.Color ColorWork(short codOp)
		{
			if (myOpti != null)
				return myOpti.ColorWork(codOp);
			else
				return System.Drawing.Color.Empty;
		}

		// функция возвращает признак ошибки и сообщения об ошибках при расчете
		// nID - номер ошибки
		public short ReadOptimizeError(int nID, ref bool bIsWarning,
			ref string msgError, ref short numSide, ref string msgLine, ref string msgContext)
		{
			if (myOpti == null || nID < 0) return 0;
			return myOpti.ReadOptimizeError(nID, ref bIsWarning, ref msgError, ref numSide, ref msgLine, ref msgContext);
		}

		// для New API
		public short ReadOptimizeError(int nID, ref bool bIsWarning,
			ref string msgError, ref short numSide, ref short numSideSlave, ref string msgLine, ref string msgContext)
		{
			if (myOpti == null || nID < 0) return 0;
			return myOpti.ReadOptimizeError(nID, ref bIsWarning, ref msgError, ref numSide, ref numSideSlave, ref msgLine, ref msgContext);
		}

		// прочитать файл раскроя и заполнить соответствующие поля прочитанными данными
		// szError - инфо об ошибке, return = -1 если библиотека не загружена
		public short ReadDataField(string szPathFile,
			ref string szSetting, ref string szDescr, ref string szModeExe,
			ref string szDims, ref string szVarsO, ref string szVarsV, ref string szVarsR,
			ref string szCstSpec, ref string szCstOpti,
			ref string szCstLink, ref string szCstInfo,
			ref string szError)
		{
			if (myOpti == null) return -1;
			return myOpti.ReadDataField(szPathFile, ref szSetting, ref szDescr, ref szModeExe, ref szDims,
				ref szVarsO, ref szVarsV, ref szVarsR, ref szCstSpec, ref szCstOpti, ref szCstLink, ref szCstInfo, ref szError);
		}

		// infoRead - поле информации, которое будет прочитано
		// szInfoRead - ссылка на прочитанную информацию
		public short ReadDataFieldEx(short infoRead, ref string szInfoRead, ref string szError)
		{
			if (myOpti == null) return -1;

			RalneVo.CadOpti.v2.CadOpti.CAD_OPTIREAD read = 0;
			if (Enum.IsDefined(typeof(RalneVo.CadOpti.v2.CadOpti.CAD_OPTIREAD), infoRead))
				read = (RalneVo.CadOpti.v2.CadOpti.CAD_OPTIREAD)infoRead;
			return myOpti.ReadDataField(read, ref szInfoRead, ref szError);
		}

		// Оптимизировать раскрой в файле szPathFile
#if !__MonoCS__
		[ComVisible(true)]
#endif
		public short Optimize(string szPathFile,
			string szSetting,
			string szFileStore,
			string szModeExe, string szDims, string szVarsO, string szVarsV, string szVarsR,
			string szCstSpec, string szCstOpti,
			string szCstLink, string szCstInfo, string szEsclude,
			ref string szError, ref object arrMatrix)
		{
			if (myOpti == null) return -1;
			return myOpti.Optimize(szPathFile, szSetting, szFileStore, szModeExe,
				szDims, szVarsO, szVarsV, szVarsR, szCstSpec, szCstOpti,
				szCstLink, szCstInfo, szEsclude, ref szError, ref arrMatrix);
		}

		// расчитать реальные координаты pnt в pntRes
		// nSide - № стороны матрицы, b_dirZ - ориентация панели (z+/z-)
		// angBeta, angAlfa - углы поворота
#if !__MonoCS__
		[ComVisible(true)]
#endif
		public bool ComputePntAbsolute(short nSide, short b_dirZ, double pntX, double pntY, double pntZ,
			ref double pntResX, ref double pntResY, ref double pntResZ,
			ref double angBeta, ref double angAlfa)
		{
			angBeta = 0; angAlfa = 0;
			pntResX = pntX; pntResY = pntY; pntResZ = pntZ;
			if (myOpti == null) return false;

			RalneVo.CadGeos.v2.CAD_PNT3D p3 = new RalneVo.CadGeos.v2.CAD_PNT3D(pntX, pntY, pntZ);
			RalneVo.CadGeos.v2.CAD_PNT3D res = new RalneVo.CadGeos.v2.CAD_PNT3D(pntX, pntY, pntZ);
			bool f = myOpti.ComputePntAbsolute(nSide, b_dirZ, p3, ref res, ref angBeta, ref angAlfa);
			pntResX = res.x; pntResY = res.y; pntResZ = res.z;
			return f;
		}
		// функция которая расчитывает реальные координаты линии с учётом сетапа stSetup
		// nSide - No of side of matrix
		// b_dirZ - orientation z+/z-
#if !__MonoCS__
		[ComVisible(true)]
#endif
        public short ComputeLineAbsolute(short nSide, short b_dirZ, string stSetup,
			double pntXS, double pntYS, double pntZS, double pntXP, double pntYP, double pntZP,
			double pntXI, double pntYI, double pntZI, double pntX, double pntY, double pntZ,
			ref double pntResXI, ref double pntResYI, ref double pntResZI,
			ref double pntResX, ref double pntResY, ref double pntResZ,
			ref double angBeta, ref double angAlfa)
		{
			angBeta = 0; angAlfa = 0;
			pntResXI = pntXI; pntResYI = pntYI; pntResZI = pntZI;
			pntResX = pntX; pntResY = pntY; pntResZ = pntZ;
			if (myOpti == null) return -1;

			// переконвертировать setup
			RalneVo.CadOpti.v2.CadOpti.CadOpti_SetupArgs su = new RalneVo.CadOpti.v2.CadOpti.CadOpti_SetupArgs();
			su.FromString(stSetup);

			RalneVo.CadGeos.v2.CAD_LINE3D src = new RalneVo.CadGeos.v2.CAD_LINE3D(pntXS, pntYS, pntZS, pntXP, pntYP, pntZP);
			RalneVo.CadGeos.v2.CAD_LINE3D p3 = new RalneVo.CadGeos.v2.CAD_LINE3D(pntXI, pntYI, pntZI, pntX, pntY, pntZ);
			RalneVo.CadGeos.v2.CAD_LINE3D res = new RalneVo.CadGeos.v2.CAD_LINE3D();
			short ret = myOpti.ComputeLineAbsolute(nSide, b_dirZ, su, src, p3, ref res, ref angBeta, ref angAlfa);
			pntResXI = res.p1.x; pntResYI = res.p1.y; pntResZI = res.p1.z;
			pntResX = res.p2.x; pntResY = res.p2.y; pntResZ = res.p2.z;
			return ret;
		}

		// инициализация обработки результатов для стороны nSide
#if !__MonoCS__
		[ComVisible(true)]
#endif
		public long OptimizeFaceInit(short nSide)
		{
			if (myOpti == null) return 0;
			return myOpti.OptimizeFaceInit(nSide);
		}

		// следующий результат для стороны nSide после OptimizeFaceInit
#if !__MonoCS__
		[ComVisible(true)]
#endif
		public short OptimizeFaceNext(short nSide, ref object arrMatrix)
		{
			arrMatrix = null;
			if (myOpti == null) return -1;
			return myOpti.OptimizeFaceNext(nSide, ref arrMatrix);
		}

		// для указанного файла раскроя szPathFile будет создан файл со строками надписи, путь указан в szPathLabel
		public short WriteLabel(string szPathFile, string szPathLabel, ref string szError)
		{
			if (myOpti == null) return -1;
			return myOpti.WriteLabel(szPathFile, szPathLabel, ref szError);
		}

		// функция записывает данные раскроя в файл szPathFile
		// szError - инфо об ошибке
		public short WriteDataField(string szPathFile, string szModeExe,
			string szDims, string szVarsO, string szVarsV, string szVarsR,
			string szCstSpec, string szCstOpti, string szCstLink, string szCstInfo, ref string szError)
		{
			if (myOpti == null) return -1;
			return myOpti.WriteDataField(szPathFile, szModeExe, szDims, szVarsO, szVarsV, szVarsR, 
				szCstSpec, szCstOpti, szCstLink, szCstInfo, ref szError);
		}

		// получить матрицу результата из ASCII файла
#if !__MonoCS__
		[ComVisible(true)]
#endif
		public short GetMatrixFromAsciiFile(string szPathFile, ref string szError, out object arrMatrix)
		{
			arrMatrix = null;
			if (myOpti == null) return -1;
			return myOpti.GetMatrixFromAsciiFile(szPathFile, ref szError, ref arrMatrix);
		}

		// получить матрицу результата из двоичного файла
#if !__MonoCS__
		[ComVisible(true)]
#endif
		public short GetMatrixFromBinaryFile(string szPathFile, ref string szError, out object arrMatrix)
		{
			arrMatrix = null;
			if (myOpti == null) return -1;
			return myOpti.GetMatrixFromBinaryFile(szPathFile, ref szError, ref arrMatrix);
		}

		#endregion
	}
}
