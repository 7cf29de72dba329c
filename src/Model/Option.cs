/*
 * Holds the checker's options in one shared object: built-in default tables of entity types, error
 * messages and warning messages, plus current values read from the application's saved settings.
 * The constructor calls LoadData, which copies the by-layer, by-block, line-width and frame flags
 * and fills three arrays from numbered settings. It then pairs each default entity title with the
 * saved flag at the same index in a lookup dictionary. Callers reach everything through Instance,
 * which creates the object on first use, and LoadData can be called again later to reread the
 * settings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DXFCK.Properties;

namespace DXFCK.Model 
{
    public class Option
    {
        /// <summary>
        /// Saved enable flag for each entity type, in the same order as _defaultEntityList, so
        /// index i belongs to the entity at index i there.
        /// </summary>
        private bool[] _entityList;
        /// <summary>
        /// Saved error message texts, where entry i is read from the e_message setting numbered i,
        /// matching the default error list's numbers 0 to 14.
        /// </summary>
        private string[] _errMsgList;
        /// <summary>
        /// Saved warning texts, where entry 0 comes from w_message15, so entry i is read from
        /// setting number 15 + i; six entries (15 to 20) are filled.
        /// </summary>
        private string[] _warnMsgList;

        /// <summary>
        /// Maps an entity type title such as "LINE" to its saved enable flag, and is rebuilt from
        /// scratch on every LoadData.
        /// </summary>
        private Dictionary<string, bool> _entityCheckDic;

        /// <summary>
        /// Created lazily by Instance and stays null until first access.
        /// </summary>
        private static Option _instance;

        /// <summary>
        /// Built-in table of 36 entity types, each with a flag, the type name used as the
        /// dictionary key, and a display label. Its order fixes what each index in _entityList
        /// means, so adding or reordering entries here needs the same change in LoadData's settings
        /// array.
        /// </summary>
        private ObservableCollection<EnableEntity> _defaultEntityList = new ObservableCollection<EnableEntity>()
        {
            new EnableEntity(true, "3DFACE", "3Dﾌｪｲｽ"),
            new EnableEntity(true, "3DSOLID", "3Dｿﾘｯﾄﾞ"),
            new EnableEntity(false, "ACAD_TABLE", "表"),
            new EnableEntity(false, "ACADPROXY_ENTITY", "ﾌﾟﾛｷｼ図形"),
            new EnableEntity(true, "ARC", "円弧"),
            new EnableEntity(true, "ARCALIGNEDTEXT", "円弧文字列"),
            new EnableEntity(true, "ATTRIB", "属性"),
            new EnableEntity(false, "BODY", "ﾄﾘﾑされたNURBSｻｰﾌｪｰｽ"),
            new EnableEntity(true, "CIRCLE", "円"),
            new EnableEntity(true, "DIMENSION", "寸法"),
            new EnableEntity(true, "LEADER", "引出線"),
            new EnableEntity(true, "MULTILEADER", "ﾏﾙﾁ引出線"),
            new EnableEntity(true, "ELLIPSE", "楕円"),
            new EnableEntity(true, "HATCH", "ﾊｯﾁﾝｸﾞ"),
            new EnableEntity(true, "IMAGE", "ｲﾒｰｼﾞ"),
            new EnableEntity(true, "INSERT", "BLOCK挿入"),
            new EnableEntity(true, "LINE", "線分"),
            new EnableEntity(true, "LWPOLYLINE", "簡易ﾎﾟﾘﾗｲﾝ"),
            new EnableEntity(true, "MLINE", "ﾏﾙﾁﾗｲﾝ"),
            new EnableEntity(true, "MTEXT", "ﾏﾙﾁ文字"),
            new EnableEntity(false, "OLEFRAME", "OLEﾌﾚｰﾑ"),
            new EnableEntity(false, "OLE2FRAME", "OLEﾌﾚｰﾑ2"),
            new EnableEntity(true, "POINT", "点"),
            new EnableEntity(true, "POLYLINE", "ﾎﾟﾘﾗｲﾝ"),
            new EnableEntity(false, "RAY", "半直線"),
            new EnableEntity(true, "REGION", "ﾘｰｼﾞｮﾝ"),
            new EnableEntity(true, "RTEXT", "ﾘﾓｰﾄﾃｷｽﾄ"),
            new EnableEntity(true, "SHAPE", "ｼｪｲﾌﾟ"),
            new EnableEntity(true, "SOLID", "ｿﾘｯﾄﾞ"),
            new EnableEntity(true, "SPLINE", "ｽﾌﾟﾗｲﾝ"),
            new EnableEntity(true, "TEXT", "1行文字"),
            new EnableEntity(true, "TOLERANCE", "幾何公差"),
            new EnableEntity(true, "TRACE", "太線"),
            new EnableEntity(true, "VIEWPORT", "ﾋﾞｭｰﾎﾟｰﾄ"),
            new EnableEntity(true, "WIPEOUT", "ﾜｲﾌﾟアウト"),
            new EnableEntity(true, "XLINE", "構築線"),
        };

        /// <summary>
        /// Built-in error messages numbered 0 to 14, where each text starts with its E code and the
        /// number equals the position in _errMsgList.
        /// </summary>
        private ObservableCollection<MessageEntity> _defaultErrorMessageList = new ObservableCollection<MessageEntity>()
        {
            new MessageEntity(0, "E00:ｴﾝﾃｨﾃｨ型は不明"),
            new MessageEntity(1, "E01:画層名は未定義"),
            new MessageEntity(2, "E02:ﾌｫﾝﾄﾌｧｲﾙ名は未定義"),
            new MessageEntity(3, "E03:色番号は画層定義にない"),
            new MessageEntity(4, "E04:線種と色の組合せは画層定義にない"),
            new MessageEntity(5, "E05:文字ｽﾀｲﾙはは画層定義にない"),
            new MessageEntity(6, "E06:文字高は画層定義にない"),
            new MessageEntity(7, "E07:線の太さは画層定義にない"),
            new MessageEntity(8, "E08:所定の図枠線がない"),
            new MessageEntity(9, "E09:ｴﾝﾃｨﾃｨは図枠外にある"),
            new MessageEntity(10, "E10:ｴﾝﾃｨﾃｨは'0'画層にある"),
            new MessageEntity(11, "E11:ｴﾝﾃｨﾃｨ型は当該画層では使用できない"),
            new MessageEntity(12, "E12:'BYLAYER'は使用不可"),
            new MessageEntity(13, "E13:'BYBLOCK'は使用不可"),
            new MessageEntity(14, "E14:ｴﾝﾃｨﾃｨ型は使用禁止"),
        };

        /// <summary>
        /// Built-in warning messages numbered 15 to 22, continuing after the error numbers so that
        /// every message has a distinct number.
        /// </summary>
        private ObservableCollection<MessageEntity> _defaultWarningMessageList = new ObservableCollection<MessageEntity>()
        {
            new MessageEntity(15, "W15:接合検査ｴﾗｰ"),
            new MessageEntity(16, "W16:曲線は図枠外にある"),
            new MessageEntity(17, "W17:文字は図枠外にある"),
            new MessageEntity(18, "W18:線の太さが'Default'"),
            new MessageEntity(19, "W19:線種名は画層定義にない"),
            new MessageEntity(20, "W20:法線ベクトルが(0,0,1)でない"),
            new MessageEntity(21, "W21:エンティティが非表示"),
            new MessageEntity(22, "W22:文字列が空白かホワイトスペース"),
        };

        /// <summary>
        /// Private, so Instance is the only way to get an Option, and settings are read here once.
        /// </summary>
        private Option()
        {
            LoadData();
        }

        /// <summary>
        /// Copies the current saved settings into this object. Each call allocates new arrays and a
        /// new dictionary, so references taken earlier from EntityList, ErrMsgList, WarnMsgList or
        /// EntityCheckDic keep the old values.
        /// </summary>
        public void LoadData()
        {
            this.UseByLayer = Settings.Default.useByLayer;
            this.UseByBlock = Settings.Default.useByBlock;

            this.CheckLineWidth = Settings.Default.useChekLineWidth;
            this.CheckFrameError = Settings.Default.useCheckFrameError;

            // Must list 36 values in exactly the order of _defaultEntityList, because the loop
            // below indexes this array with positions from that list. A shorter array throws
            // IndexOutOfRangeException, and a shifted one pairs flags with the wrong types.
            this._entityList = new bool[]
            {
                Settings.Default.enableEntity01_3DFACE,
                Settings.Default.enableEntity02_3DSOLID,
                Settings.Default.enableEntity03_ACAD_TABLE,
                Settings.Default.enableEntity04_ACADPROXY_ENTITY,
                Settings.Default.enableEntity05_ARC,
                Settings.Default.enableEntity06_ARCALIGNEDTEXT,
                Settings.Default.enableEntity07_ATTRIB,
                Settings.Default.enableEntity08_BODY,
                Settings.Default.enableEntity09_CIRCLE,
                Settings.Default.enableEntity10_DIMENSION,
                Settings.Default.enableEntity11_LEADER,
                Settings.Default.enableEntity12_MULTILEADER,
                Settings.Default.enableEntity13_ELLIPSE,
                Settings.Default.enableEntity14_HATCH,
                Settings.Default.enableEntity15_IMAGE,
                Settings.Default.enableEntity16_INTERT,
                Settings.Default.enableEntity17_LINE,
                Settings.Default.enableEntity18_LWPOLYLINE,
                Settings.Default.enableEntity19_MLINE,
                Settings.Default.enableEntity20_MTEXT,
                Settings.Default.enableEntity21_OLEFRAME,
                Settings.Default.enableEntity22_OLE2FRAME,
                Settings.Default.enableEntity23_POINT,
                Settings.Default.enableEntity24_POLYLINE,
                Settings.Default.enableEntity25_RAY,
                Settings.Default.enableEntity26_REGION,
                Settings.Default.enableEntity27_RTEXT,
                Settings.Default.enableEntity28_SHAPE,
                Settings.Default.enableEntity29_SOLID,
                Settings.Default.enableEntity30_SPLINE,
                Settings.Default.enableEntity31_TEXT,
                Settings.Default.enableEntity32_TOLERANCE,
                Settings.Default.enableEntity33_TRACE,
                Settings.Default.enableEntity34_VIEWPOINT,
                Settings.Default.enableEntity35_WIPOUT,
                Settings.Default.enableEntity36_XLINE
            };

            this._errMsgList = new string[]
            {
                Settings.Default.e_message00_EntType,
                Settings.Default.e_message01_Layer,
                Settings.Default.e_message02_FontFile,
                Settings.Default.e_message03_ColorNum,
                Settings.Default.e_message04_LineColor,
                Settings.Default.e_message05_TextStyle,
                Settings.Default.e_message06_TextHeight,
                Settings.Default.e_message07_LineWidth,
                Settings.Default.e_message08_Frame,
                Settings.Default.e_message09_E_OutOfFrame,
                Settings.Default.e_message10_E_ZeroLayer,
                Settings.Default.e_message11,
                Settings.Default.e_message12,
                Settings.Default.e_message13,
                Settings.Default.e_message14
            };

            this._warnMsgList = new string[]
            {
                Settings.Default.w_message15,
                Settings.Default.w_message16,
                Settings.Default.w_message17,
                Settings.Default.w_message18,
                Settings.Default.w_message19,
                Settings.Default.w_message20,
            };

            // Starts from an empty dictionary each time because Add throws on a key that is
            // already present; a duplicate Title in the default table would also throw here.
            this._entityCheckDic = new Dictionary<string, bool>();

            for (int i = 0; i < this._defaultEntityList.Count; i++)
            {
                // Example: index 4 pairs "ARC" with enableEntity05_ARC, so EntityCheckDic["ARC"]
                // holds that saved flag.
                this._entityCheckDic.Add(this._defaultEntityList[i].Title, this._entityList[i]);
            }
        }

        public bool UseByLayer { get; private set; }
        public bool UseByBlock { get; private set; }

        public bool CheckLineWidth { get; private set; }

        public bool CheckFrameError { get; private set; }

        /// <summary>
        /// Returns the live array itself, so writes through it change what other callers see until
        /// the next LoadData replaces it.
        /// </summary>
        public bool[] EntityList
        {
            get
            {
                return _entityList;
            }
        }

        public string[] ErrMsgList
        {
            get
            {
                return _errMsgList;
            }
        }

        public string[] WarnMsgList
        {
            get
            {
                return _warnMsgList;
            }
        }

        /// <summary>
        /// Fixed factory defaults that do not depend on saved settings: by-layer and by-block are
        /// on, and the line-width and frame checks are off.
        /// </summary>
        public bool DefaultUseByLayer
        {
            get
            {
                return true;
            }
        }

        public bool DefaultUseByBlock
        {
            get
            {
                return true;
            }
        }

        public bool DefaultCheckLineWidth
        {
            get
            {
                return false;
            }
        }

        public bool DefaultCheckFrameError
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the same collection instance every time, so changes made through it last for the
        /// life of the shared object and are not undone by LoadData.
        /// </summary>
        public ObservableCollection<EnableEntity> DefaultEntityList
        {
            get
            {
                return _defaultEntityList;
            }
        }

        public ObservableCollection<MessageEntity> DefaultErrorMessageList
        {
            get
            {
                return _defaultErrorMessageList;
            }
        }

        public ObservableCollection<MessageEntity> DefaultWarningMessageList
        {
            get
            {
                return _defaultWarningMessageList;
            }
        }

        /// <summary>
        /// Keys are exactly the Title values of the default entity table, and indexing with any
        /// other name throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, bool> EntityCheckDic
        {
            get
            {
                return _entityCheckDic;
            }
        }

        /// <summary>
        /// Creates the Option on first access, which reads the settings through LoadData. Every
        /// later call returns that same object, so settings saved afterwards only show up after
        /// LoadData is called again.
        /// </summary>
        public static Option Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Option();
                }

                return _instance;
            }
        }
    }
}
