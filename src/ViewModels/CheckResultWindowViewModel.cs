/*
 * View model for the check result window, exposing the window title, the list of result files with
 * its selected entry, a load command and four button commands. Each button command is built on the
 * first read of its property, and the same instance is returned afterwards, so repeated binding
 * reads share one command. Every command's can-execute check returns true, so the buttons are
 * never disabled by it. The specification check command opens its dialog modally and blocks until
 * the dialog is closed.
 */
using System.Collections.ObjectModel;

using Prism.Commands;
using Prism.Mvvm;
using DXFCK.Views;

namespace DXFCK.ViewModels
{
    /// <summary>
    /// チェック結果ウィンドウビューモデルクラス
    /// </summary>
    public class CheckResultWindowViewModel : BindableBase
    {
        #region private定数宣言
        #endregion

        #region private変数宣言
        private DelegateCommand _showSpecificationCheckDlg;

        private DelegateCommand _openResultFileCommand;
        private DelegateCommand _saveReportFileCommand;

        private DelegateCommand _closeCommand;

        /// <summary>
        /// Holds the selected entry as a string value, not a numeric index.
        /// </summary>
        private string _selectedResultFile;     // 読み込み結果ファイル選択番号
        private string _title = "DXFCK";                         // タイトルバーメッセージ
        /// <summary>
        /// Created empty up front so a bound list has a collection before anything fills it.
        /// Replacing the collection through the setter notifies the view.
        /// </summary>
        private ObservableCollection<string> _resultFileList
            = new ObservableCollection<string>(); /// チェック結果ファイルリスト

        #endregion

        #region プロパティ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckResultWindowViewModel()
        {
            // Created once in the constructor and exposed through a get-only property, so it
            // cannot be replaced later.
            LoadedCommand = new DelegateCommand(
               () => { Loaded(); },
               () => { return true; }
           );
        }

        private void Loaded()
        {
        }

        /// <summary>
        /// ロード時イベント
        /// </summary>
        public DelegateCommand LoadedCommand { get; }

        /// <summary>
        /// 仕様不整合チェックダイアログ表示コマンド
        /// </summary>
        /// <returns></returns>
        public DelegateCommand ShowSpecificationCheckDlg
        {
            get
            {
                // Lazy creation: the first getter call builds the command, and later calls return
                // that same instance.
                if (_showSpecificationCheckDlg == null)
                {
                    _showSpecificationCheckDlg = new DelegateCommand(
                        () =>
                        {
                            // 仕様不整合チェック結果ダイアログ表示
                            SpesifyCheckWindow window = new SpesifyCheckWindow();
                            // No Owner is set before ShowDialog, so the dialog is not tied to this
                            // window. ShowDialog returns only after the dialog closes.
                            window.ShowDialog();
                        }, () => true);
                }
                return _showSpecificationCheckDlg;
            }
        }

        /// <summary>
        /// チェック結果ファイルオープンコマンド
        /// </summary>
        /// <returns></returns>
        public DelegateCommand OpenResultFileCommand
        {
            get
            {
                // Uses the same build-once pattern as the specification command, so every read
                // returns one shared instance.
                if (_openResultFileCommand == null)
                {
                    _openResultFileCommand = new DelegateCommand(
                        () =>
                        {

                        },
                        () => true);
                }
                return _openResultFileCommand;
            }
        }

        /// <summary>
        /// レポートファイル保存コマンド
        /// </summary>
        /// <returns></returns>
        public DelegateCommand SaveReportFileCommand
        {
            get
            {
                if (_saveReportFileCommand == null)
                {
                    _saveReportFileCommand = new DelegateCommand(
                        () =>
                        {
                        },
                        () => true);
                }
                return _saveReportFileCommand;
            }
        }

        /// <summary>
        /// クローズコマンド
        /// </summary>
        /// <returns></returns>
        public DelegateCommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new DelegateCommand(
                        () =>
                        {
                        },
                        () => true);
                }
                return _closeCommand;
            }
        }

        /// <summary>
        /// ウィンドウタイトル取得・設定
        /// </summary>
        public string Title
        {
            get { return _title; }
            // SetProperty raises PropertyChanged only when the value actually changes, so
            // assigning the same title again sends no notification.
            set { SetProperty(ref _title, value); }
        }

        /// <summary>
        /// 選択結果ファイル取得・設定
        /// </summary>
        public string SelectedResultFile
        {
            get { return _selectedResultFile; }
            set {
                SetProperty(ref _selectedResultFile, value); 
            }
        }

        /// <summary>
        /// チェック結果ファイルリスト取得・設定
        /// </summary>
        public ObservableCollection<string> ResultFileList
        {
            get { return _resultFileList; }
            // Replacing the whole collection notifies the view, while adding or removing items is
            // reported by the ObservableCollection itself.
            set { SetProperty(ref _resultFileList, value); }
        }
        #endregion    
    }
}
