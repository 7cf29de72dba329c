/*
 * View model for the splash window that launches the application's two checks. It shows the
 * assembly version, a fixed list of supported AutoCAD releases and a staff picker filled from
 * application settings. The staff choice is saved back to settings on every set, including the
 * initial assignment in the constructor. Each check command makes View the owner of its new
 * window, hides View, and then opens the check window modally. View must be assigned before either
 * command runs, because both commands set Visibility on it through the new window's Owner.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;

using Prism.Commands;
using Prism.Mvvm;
using DXFCK.Views;

namespace DXFCK.ViewModels
{
    /// <summary>
    /// スプラッシュウィンドウビューモデルクラス
    /// </summary>
    public class SplashWindowViewModel : BindableBase, IView
    {
        #region private定数宣言
        #endregion

        #region private変数宣言
        private DelegateCommand _showSpecificationCheckCommand; // 仕様判定チェックコマンド
        private DelegateCommand _showConnectCheckCommand;       // 接続チェックコマンド
        private string _title = "DXFCK";                        // タイトルバーメッセージ
        private string _version;     
        /// <summary>
        /// Filled with nine fixed release labels in the constructor. A List does not notify the
        /// view of later additions; only replacing it through CADList does.
        /// </summary>
        private List<string> _CADList = new List<string>();
        private ObservableCollection<string> _staffs;
        private string _selectedStaff;
        #endregion

        #region プロパティ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SplashWindowViewModel()
        {
            _CADList.Add("AutoCAD R12J | LT for Windows/R2");
            _CADList.Add("AutoCAD R13J | LT for Windows95");
            _CADList.Add("AutoCAD R14  | LT 97/98");
            _CADList.Add("AutoCAD(LT)2000/2000i/2002");
            _CADList.Add("AutoCAD(LT)2004/2005/2006");
            _CADList.Add("AutoCAD(LT)2007/2008/2009");
            _CADList.Add("AutoCAD(LT)2010/2011/2012");
            _CADList.Add("AutoCAD(LT)2013/2014/2015/2016/2017");
            _CADList.Add("AutoCAD(LT)2018/2019/2020/2021");
            LoadedCommand = new DelegateCommand(
                () => { Loaded(); },
                () => { return true; }
            );
            // The staff list is one comma-separated setting. "A,B" gives two entries, "A, B" gives
            // "A" and " B" with its space kept, and an empty setting gives one empty entry because
            // Split returns at least one element.
            Staffs = new ObservableCollection<string>(Properties.Settings.Default.staffs.Split(','));
            // Assigning through the property rather than the field runs its setter, so settings
            // are written and saved once during construction.
            SelectedStaff = Properties.Settings.Default.selectedStaff;

        }

        /// <summary>
        /// ロード時イベント
        /// </summary>
        public DelegateCommand LoadedCommand { get; }

        /// <summary>
        /// 仕様判定チェックコマンド
        /// </summary>
        /// <returns></returns>
        public DelegateCommand ShowSpecificationCheckCommand
        {
            get
            {
                if (_showSpecificationCheckCommand == null)
                {
                    _showSpecificationCheckCommand = new DelegateCommand(
                        () =>
                        {
                            // 仕様不整合チェック結果ダイアログ表示
                            SpesifyCheckWindow window = new SpesifyCheckWindow();
                            // The new window's Owner is View, so a null View makes the next line
                            // throw, and this command does not catch that exception.
                            window.Owner = View;
                            // The owner is hidden before the modal dialog opens, and this command
                            // does not show it again after ShowDialog returns.
                            window.Owner.Visibility = Visibility.Hidden;
                            window.ShowDialog();
                        }, () => true);
                }
                return _showSpecificationCheckCommand;
            }
        }

        /// <summary>
        /// コネクトチェックコマンド
        /// </summary>
        /// <returns></returns>
        public DelegateCommand ShowConnectCheckCommand
        {
            get
            {
                if (_showConnectCheckCommand == null)
                {
                    _showConnectCheckCommand = new DelegateCommand(
                        () =>
                        {
                            // Unlike the specification command, a failure while creating or
                            // showing the connect window is caught here, and its stack trace is
                            // shown in a message box.
                            try
                            {
                                // コネクトチェック結果ダイアログ表示
                                ConnectChcekWindow window = new ConnectChcekWindow();
                                window.Owner = View;
                                window.Owner.Visibility = Visibility.Hidden;
                                window.ShowDialog();
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(e.StackTrace);
                            }
                        }
                        , () => true);
                }
                return _showConnectCheckCommand;
            }
        }
        
        /// <summary>
        /// ロード時処理
        /// </summary>
        private void Loaded()
        {
            // 実行中のアセンブリ情報を取得し、バージョン表示
            System.Reflection.Assembly assm = System.Reflection.Assembly.GetExecutingAssembly();
            Version = "Ver." + assm.GetName().Version.ToString();
        }

        /// <summary>
        /// ウィンドウタイトル取得・設定
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        /// <summary>
        /// バージョン取得・設定
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { SetProperty(ref _version, value); }
        }

        /// <summary>
        /// 対応CADリスト取得・設定
        /// </summary>
        public List<string> CADList
        {
            get { return _CADList; }
            set { SetProperty(ref _CADList, value); }
        }

        /// <summary>
        /// 設計担当者リスト
        /// </summary>
        public ObservableCollection<string> Staffs
        {
            get { return _staffs; }
            set { SetProperty(ref _staffs, value); }
        }

        /// <summary>
        /// 選択設計担当者
        /// </summary>
        public string SelectedStaff
        {
            get { return _selectedStaff; }
            set
            {
                // Settings are written and saved on every assignment, even when SetProperty finds
                // the value unchanged and raises no notification.
                SetProperty(ref _selectedStaff, value);
                // 点検者は検査ログに出力されるため設定に保存する
                Properties.Settings.Default.selectedStaff = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Nothing in this class assigns View; it has to be set from outside before the check
        /// commands run.
        /// </summary>
        public Window View { get; set; }
        #endregion
    }
}
