/*
 * Writes text to one log file named by FileName, creating its folder first when needed, and can
 * open that file in its associated application. Write replaces the whole file with a single
 * string. WriteLine formats its arguments and appends or overwrites according to the append flag.
 * Both show a write error in a message box instead of throwing. The file name, append flag and
 * encoding come from the three-argument constructor or the setters and are used by every write.
 */
using System;
using System.IO;
using System.Text;

namespace DXFCK.Util
{
    /// <summary>
    /// ログユーティリティ
    /// </summary>
    public class Log
    {
        #region private変数宣言
        /// <summary>
        /// Null after the parameterless constructor, so FileName has to be set before any write or
        /// FileOpen.
        /// </summary>
        private string _fileName = null;
        private bool _isAppend;
        private Encoding _encoding;
        #endregion

        // コンストラクタ
        public Log() { }
        public Log(string fileName, bool isAppend, Encoding encoding)
        {
            _fileName = fileName;
            _isAppend = isAppend;
            _encoding = encoding;
        }

        #region プロパティ
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }


        /// <summary>
        /// 追加フラグ
        /// </summary>
        public bool IsAppend
        {
            set
            {
                _isAppend = value;
            }
        }

        /// <summary>
        /// 文字エンコード
        /// </summary>
        public Encoding Encoding
        {
            set
            {
                _encoding = value;
            }
        }
        #endregion


        #region publicメソッド

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="format"></param>
        public void Write(string format)
        {
            // ディレクトリが存在しない場合は作成する
            string dir = Path.GetDirectoryName(_fileName);
            // A bare name such as log.txt has an empty directory part, so creation is skipped and
            // the file is resolved against the working directory.
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir) == false)
            {
                // ディレクトリ作成
                Directory.CreateDirectory(dir);
            }

            try
            {
                // Always replaces the file's content, because this path does not consult the
                // append flag.
                File.WriteAllText(_fileName, format, _encoding);
            }
            catch (Exception e)
            {
                // メッセージボックス表示
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void WriteLine(string format, params object[] args)
        {
            // ディレクトリが存在しない場合は作成する
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(_fileName)) && Directory.Exists(Path.GetDirectoryName(_fileName)) == false)
            {
                // ディレクトリ作成
                Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
            }

            // 書き込み用ストリーム
            StreamWriter writer = new StreamWriter(_fileName, _isAppend, _encoding);
            // The writer is opened before this try, so a failure to open the file reaches the
            // caller rather than the message box. Once the file is open, the finally closes it
            // even when formatting the arguments fails.
            try
            {
                // 出力
                writer.WriteLine(format, args);
            }
            catch(Exception e)
            {
                // メッセージボックス表示
                System.Windows.Forms.MessageBox.Show(e.Message);

            }
            finally
            {
                // クローズ
                writer.Close();
            }
        }

        /// <summary>
        /// ファイルオープン
        /// </summary>
        public void FileOpen()
        {
            // With UseShellExecute set to true, the operating system picks the program registered
            // for the file's extension instead of running the file as an executable.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = _fileName;
            p.StartInfo.UseShellExecute = true;

            // 関連付けられたアプリケーションで開く
            p.Start();
        }
        #endregion
    }
}
