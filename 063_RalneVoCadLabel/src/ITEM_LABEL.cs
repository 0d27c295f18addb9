using System.ComponentModel;
namespace RalneVo.CadLabel
{
	public enum TYPE_LABEL
	{
		TYPE_TEXT,
		TYPE_PIECE,
		TYPE_BARCODE,
	}

	/// <summary>
	/// Values are explicit and consecutive from 10001 to 10033, so a new item should take 10034
	/// rather than reuse a number.
	/// </summary>
	public enum ITEM_LABEL : int
	{
		/// <summary>
		/// Each Description holds the text key for the item; it is read by reflection, so renaming
		/// a key changes what the designer shows.
		/// </summary>
		[Description("ID_NAME")]		ITEM_PRGNAME = 10001,	//  label with name
		[Description("ID_NAME2")]		ITEM_PRGNAME2 = 10002,	//      second line name
		[Description("ID_DESCR")]		ITEM_PRGDESCR = 10003,	//      Description
		[Description("ID_UNIT")]		ITEM_PRGUNIT = 10004,		//   Unit
		[Description("ID_LxHxS")]		ITEM_PRGDIMS = 10005,	//   LxHxS
		[Description("ID_L")]			ITEM_PRGDIM_L = 10006,	//   L
		[Description("ID_H")]			ITEM_PRGDIM_H = 10007,	//   H
		[Description("ID_S")]			ITEM_PRGDIM_S = 10008,	//   S
		[Description("ID_LxH")]			ITEM_PRGDIM_LH = 10009,	//   L x H
		[Description("ID_ORDER")]		ITEM_ORDERNAME = 10010,	// OrderName
		[Description("ID_PRODUCT")]		ITEM_PRODUCTNAME = 10011,	// ProductName
		[Description("ID_PRGORDER")]	ITEM_PRGORDER = 10012,	// Position
		[Description("ID_FIBER")]		ITEM_SHEET_FIBER = 10013,	// SheetFiber
		[Description("ID_COLOR")]		ITEM_SHEET_COLOR = 10014,	// SheetColor
		[Description("ID_SHEET_ID")]	ITEM_SHEET_ID = 10015,	// SheetID
		[Description("ID_SHEET_COUNT")]	ITEM_SHEET_COUNT = 10016,	// SheetCount
		[Description("ID_ROW_COUNT")]	ITEM_ROW_COUNT = 10017,	// RowCount
		/// <summary>
		/// The backslash is doubled for the C# literal, so the key is O followed by one backslash.
		/// </summary>
		[Description("O\\")]			ITEM_PRG_VARO = 10018,	//   VARO
		[Description("V\\")]			ITEM_PRG_VARV = 10019,	//   VARV
		[Description("R\\")]			ITEM_PRG_VARR = 10020,	//   VARR
		[Description("SZS\\")]			ITEM_PRG_SEZS = 10021,	//   SEZS
		[Description("SZI\\")]			ITEM_PRG_SEZI = 10022,	//   SEZI
		[Description("SZO\\")]			ITEM_PRG_SEZO = 10023,	//   SEZO
		[Description("SZL\\")]			ITEM_PRG_SEZL = 10024,	//   SEZL
		[Description("ID_DATE")]		ITEM_DATE = 10025,	// Date
		[Description("ID_RECT")]		ITEM_RECT = 10026,	// rectangle
		[Description("ID_IMAGE")]		ITEM_PRGIMG = 10027,	// Programm image
		[Description("ID_SHEET_IMAGE")]	ITEM_SHEETIMG = 10028,	// Sheet image
		[Description("ID_EDGE_TOP")]	ITEM_PRG_EDGET = 10029,	// TOP  profile name
		[Description("ID_EDGE_BOTTOM")]	ITEM_PRG_EDGEB = 10030,	// BOTTOM profile name
		[Description("ID_EDGE_LEFT")]	ITEM_PRG_EDGEL = 10031,	// LEFT profile name
		[Description("ID_EDGE_RIGHT")]	ITEM_PRG_EDGER = 10032,	// RIGHT profile name
		[Description("ID_QRCODE")]		ITEM_QRCODE = 10033,	// Qr code
		// Names used by the piece label (CadPezzo): the same items under other names.
		[Description("ID_NAME")]		i_lab_filename = ITEM_PRGNAME,
		[Description("ID_DESCR")]		i_lab_tag = ITEM_PRGDESCR,
		[Description("ID_UNIT")]		i_lab_type = ITEM_PRGUNIT,
		[Description("ID_LxHxS")]		i_lab_ywxmz = ITEM_PRGDIMS,
		[Description("ID_L")]			i_lab_length = ITEM_PRGDIM_L,
		[Description("ID_H")]			i_lab_width = ITEM_PRGDIM_H,
		[Description("ID_S")]			i_lab_thick = ITEM_PRGDIM_S,
		[Description("ID_LxH")]			i_lab_xwymz = ITEM_PRGDIM_LH,
		[Description("O\\")]			i_lab_varo = ITEM_PRG_VARO,
		[Description("V\\")]			i_lab_varv = ITEM_PRG_VARV,
		[Description("R\\")]			i_lab_varr = ITEM_PRG_VARR,
		[Description("SZS\\")]			i_lab_spec = ITEM_PRG_SEZS,
		[Description("SZI\\")]			i_lab_info = ITEM_PRG_SEZI,
		[Description("SZO\\")]			i_lab_opti = ITEM_PRG_SEZO,
		[Description("SZL\\")]			i_lab_link = ITEM_PRG_SEZL,
		[Description("ID_DATE")]		i_lab_date = ITEM_DATE,
		[Description("ID_IMAGE")]		i_lab_imagemodel = ITEM_PRGIMG,
		[Description("ID_QRCODE")]		i_lab_qrcode = ITEM_QRCODE,
	}
}
