// The program's user settings (user scope): the check options, the entity flags and message
// texts that Option reads, the folders last used and the inspectors.
using System.Configuration;

namespace DXFCK.Properties
{
    public sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool useByLayer
        {
            get { return (bool)this["useByLayer"]; }
            set { this["useByLayer"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool useByBlock
        {
            get { return (bool)this["useByBlock"]; }
            set { this["useByBlock"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool useChekLineWidth
        {
            get { return (bool)this["useChekLineWidth"]; }
            set { this["useChekLineWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool useCheckFrameError
        {
            get { return (bool)this["useCheckFrameError"]; }
            set { this["useCheckFrameError"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity01_3DFACE
        {
            get { return (bool)this["enableEntity01_3DFACE"]; }
            set { this["enableEntity01_3DFACE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity02_3DSOLID
        {
            get { return (bool)this["enableEntity02_3DSOLID"]; }
            set { this["enableEntity02_3DSOLID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool enableEntity03_ACAD_TABLE
        {
            get { return (bool)this["enableEntity03_ACAD_TABLE"]; }
            set { this["enableEntity03_ACAD_TABLE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool enableEntity04_ACADPROXY_ENTITY
        {
            get { return (bool)this["enableEntity04_ACADPROXY_ENTITY"]; }
            set { this["enableEntity04_ACADPROXY_ENTITY"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity05_ARC
        {
            get { return (bool)this["enableEntity05_ARC"]; }
            set { this["enableEntity05_ARC"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity06_ARCALIGNEDTEXT
        {
            get { return (bool)this["enableEntity06_ARCALIGNEDTEXT"]; }
            set { this["enableEntity06_ARCALIGNEDTEXT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity07_ATTRIB
        {
            get { return (bool)this["enableEntity07_ATTRIB"]; }
            set { this["enableEntity07_ATTRIB"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool enableEntity08_BODY
        {
            get { return (bool)this["enableEntity08_BODY"]; }
            set { this["enableEntity08_BODY"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity09_CIRCLE
        {
            get { return (bool)this["enableEntity09_CIRCLE"]; }
            set { this["enableEntity09_CIRCLE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity10_DIMENSION
        {
            get { return (bool)this["enableEntity10_DIMENSION"]; }
            set { this["enableEntity10_DIMENSION"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity11_LEADER
        {
            get { return (bool)this["enableEntity11_LEADER"]; }
            set { this["enableEntity11_LEADER"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity12_MULTILEADER
        {
            get { return (bool)this["enableEntity12_MULTILEADER"]; }
            set { this["enableEntity12_MULTILEADER"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity13_ELLIPSE
        {
            get { return (bool)this["enableEntity13_ELLIPSE"]; }
            set { this["enableEntity13_ELLIPSE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity14_HATCH
        {
            get { return (bool)this["enableEntity14_HATCH"]; }
            set { this["enableEntity14_HATCH"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity15_IMAGE
        {
            get { return (bool)this["enableEntity15_IMAGE"]; }
            set { this["enableEntity15_IMAGE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity16_INTERT
        {
            get { return (bool)this["enableEntity16_INTERT"]; }
            set { this["enableEntity16_INTERT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity17_LINE
        {
            get { return (bool)this["enableEntity17_LINE"]; }
            set { this["enableEntity17_LINE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity18_LWPOLYLINE
        {
            get { return (bool)this["enableEntity18_LWPOLYLINE"]; }
            set { this["enableEntity18_LWPOLYLINE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity19_MLINE
        {
            get { return (bool)this["enableEntity19_MLINE"]; }
            set { this["enableEntity19_MLINE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity20_MTEXT
        {
            get { return (bool)this["enableEntity20_MTEXT"]; }
            set { this["enableEntity20_MTEXT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool enableEntity21_OLEFRAME
        {
            get { return (bool)this["enableEntity21_OLEFRAME"]; }
            set { this["enableEntity21_OLEFRAME"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool enableEntity22_OLE2FRAME
        {
            get { return (bool)this["enableEntity22_OLE2FRAME"]; }
            set { this["enableEntity22_OLE2FRAME"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity23_POINT
        {
            get { return (bool)this["enableEntity23_POINT"]; }
            set { this["enableEntity23_POINT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity24_POLYLINE
        {
            get { return (bool)this["enableEntity24_POLYLINE"]; }
            set { this["enableEntity24_POLYLINE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool enableEntity25_RAY
        {
            get { return (bool)this["enableEntity25_RAY"]; }
            set { this["enableEntity25_RAY"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity26_REGION
        {
            get { return (bool)this["enableEntity26_REGION"]; }
            set { this["enableEntity26_REGION"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity27_RTEXT
        {
            get { return (bool)this["enableEntity27_RTEXT"]; }
            set { this["enableEntity27_RTEXT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity28_SHAPE
        {
            get { return (bool)this["enableEntity28_SHAPE"]; }
            set { this["enableEntity28_SHAPE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity29_SOLID
        {
            get { return (bool)this["enableEntity29_SOLID"]; }
            set { this["enableEntity29_SOLID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity30_SPLINE
        {
            get { return (bool)this["enableEntity30_SPLINE"]; }
            set { this["enableEntity30_SPLINE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity31_TEXT
        {
            get { return (bool)this["enableEntity31_TEXT"]; }
            set { this["enableEntity31_TEXT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity32_TOLERANCE
        {
            get { return (bool)this["enableEntity32_TOLERANCE"]; }
            set { this["enableEntity32_TOLERANCE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity33_TRACE
        {
            get { return (bool)this["enableEntity33_TRACE"]; }
            set { this["enableEntity33_TRACE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity34_VIEWPOINT
        {
            get { return (bool)this["enableEntity34_VIEWPOINT"]; }
            set { this["enableEntity34_VIEWPOINT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity35_WIPOUT
        {
            get { return (bool)this["enableEntity35_WIPOUT"]; }
            set { this["enableEntity35_WIPOUT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool enableEntity36_XLINE
        {
            get { return (bool)this["enableEntity36_XLINE"]; }
            set { this["enableEntity36_XLINE"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E00:ｴﾝﾃｨﾃｨ型は不明")]
        public string e_message00_EntType
        {
            get { return (string)this["e_message00_EntType"]; }
            set { this["e_message00_EntType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E01:画層名は未定義")]
        public string e_message01_Layer
        {
            get { return (string)this["e_message01_Layer"]; }
            set { this["e_message01_Layer"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E02:ﾌｫﾝﾄﾌｧｲﾙ名は未定義")]
        public string e_message02_FontFile
        {
            get { return (string)this["e_message02_FontFile"]; }
            set { this["e_message02_FontFile"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E03:色番号は画層定義にない")]
        public string e_message03_ColorNum
        {
            get { return (string)this["e_message03_ColorNum"]; }
            set { this["e_message03_ColorNum"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E04:線種と色の組合せは画層定義にない")]
        public string e_message04_LineColor
        {
            get { return (string)this["e_message04_LineColor"]; }
            set { this["e_message04_LineColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E05:文字ｽﾀｲﾙはは画層定義にない")]
        public string e_message05_TextStyle
        {
            get { return (string)this["e_message05_TextStyle"]; }
            set { this["e_message05_TextStyle"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E06:文字高は画層定義にない")]
        public string e_message06_TextHeight
        {
            get { return (string)this["e_message06_TextHeight"]; }
            set { this["e_message06_TextHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E07:線の太さは画層定義にない")]
        public string e_message07_LineWidth
        {
            get { return (string)this["e_message07_LineWidth"]; }
            set { this["e_message07_LineWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E08:所定の図枠線がない")]
        public string e_message08_Frame
        {
            get { return (string)this["e_message08_Frame"]; }
            set { this["e_message08_Frame"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E09:ｴﾝﾃｨﾃｨは図枠外にある")]
        public string e_message09_E_OutOfFrame
        {
            get { return (string)this["e_message09_E_OutOfFrame"]; }
            set { this["e_message09_E_OutOfFrame"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E10:ｴﾝﾃｨﾃｨは'0'画層にある")]
        public string e_message10_E_ZeroLayer
        {
            get { return (string)this["e_message10_E_ZeroLayer"]; }
            set { this["e_message10_E_ZeroLayer"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E11:ｴﾝﾃｨﾃｨ型は当該画層では使用できない")]
        public string e_message11
        {
            get { return (string)this["e_message11"]; }
            set { this["e_message11"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E12:'BYLAYER'は使用不可")]
        public string e_message12
        {
            get { return (string)this["e_message12"]; }
            set { this["e_message12"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E13:'BYBLOCK'は使用不可")]
        public string e_message13
        {
            get { return (string)this["e_message13"]; }
            set { this["e_message13"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("E14:ｴﾝﾃｨﾃｨ型は使用禁止")]
        public string e_message14
        {
            get { return (string)this["e_message14"]; }
            set { this["e_message14"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W15:接合検査ｴﾗｰ")]
        public string w_message15
        {
            get { return (string)this["w_message15"]; }
            set { this["w_message15"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W16:曲線は図枠外にある")]
        public string w_message16
        {
            get { return (string)this["w_message16"]; }
            set { this["w_message16"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W17:文字は図枠外にある")]
        public string w_message17
        {
            get { return (string)this["w_message17"]; }
            set { this["w_message17"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W18:線の太さが'Default'")]
        public string w_message18
        {
            get { return (string)this["w_message18"]; }
            set { this["w_message18"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W19:線種名は画層定義にない")]
        public string w_message19
        {
            get { return (string)this["w_message19"]; }
            set { this["w_message19"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W20:法線ベクトルが(0,0,1)でない")]
        public string w_message20
        {
            get { return (string)this["w_message20"]; }
            set { this["w_message20"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W21:エンティティが非表示")]
        public string w_message21
        {
            get { return (string)this["w_message21"]; }
            set { this["w_message21"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("W22:文字列が空白かホワイトスペース")]
        public string w_message22
        {
            get { return (string)this["w_message22"]; }
            set { this["w_message22"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SpecFolder
        {
            get { return (string)this["SpecFolder"]; }
            set { this["SpecFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LogFolder
        {
            get { return (string)this["LogFolder"]; }
            set { this["LogFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DxfFolder
        {
            get { return (string)this["DxfFolder"]; }
            set { this["DxfFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string staffs
        {
            get { return (string)this["staffs"]; }
            set { this["staffs"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string selectedStaff
        {
            get { return (string)this["selectedStaff"]; }
            set { this["selectedStaff"] = value; }
        }
    }
}
