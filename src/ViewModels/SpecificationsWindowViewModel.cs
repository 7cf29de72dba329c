/*
 * Loads a specification file into SpecContent, shows its spec names as SpecList, and turns the
 * chosen spec into SpecLayer rows for binding. LoadedCommand loads the file in SpecFile, or opens
 * the file dialog when that path is empty or does not exist. Setting SelectedSpec rebuilds
 * SpecLayerList, whose setter then selects the first layer, so one assignment updates three bound
 * properties. The confirm and cancel commands hand control to the SelectedSpecAction and
 * NoneSelectedSpecAction delegates, which the owner assigns.
 */
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using DXFCK.Model;
using DXFCK.Properties;
using Path = System.IO.Path;
using Microsoft.Win32;

namespace DXFCK.ViewModels
{
    public class SpecificationsWindowViewModel : BindableBase
    {
        #region -- Private Member --
        private SpecContent _specContent;
        private string _specFile = "";
        private ObservableCollection<string> _specList = new ObservableCollection<string>();
        private DelegateCommand _openSpcFileCommand;
        private string _selectedSpec = "";
        private SpecLayer _selectedLayer;
        /// <summary>
        /// Starts null and stays null until a spec is selected after a file has been loaded.
        /// </summary>
        private ObservableCollection<SpecLayer> _specLayerList;
        #endregion

        #region ------------------ Method ------------------

        public SpecificationsWindowViewModel()
        {
            LoadedCommand = new DelegateCommand(async () =>
            {
                // Execute returns at this await; Loaded runs 500 ms later.
                await Task.Delay(500);
                Loaded();
            }, () => true);
            SelectSpcCommand = new DelegateCommand(() =>
            {
                // No null check here, so the owner must set SelectedSpecAction before this command
                // runs.
                SelectedSpecAction();
            }, () => true);
            NoneSelectCommand = new DelegateCommand(() =>
            {
                NoneSelectedSpecAction();
            }, () => true);
        }

        private void Loaded()
        {
            if (!string.IsNullOrEmpty(SpecFile) && File.Exists(SpecFile))
            {
                _specContent = new SpecContent(SpecFile);
                SpecList = _specContent.SpecList;
                // Assigning the property to itself reruns the setter against the newly loaded
                // content, so SpecLayerList is rebuilt even though SetProperty sees no change.
                SelectedSpec = SelectedSpec;
            }
            else
            {
                // Without an existing file path, the user is asked to choose one instead.
                OpenSpcFileCommand.Execute();
            }
        }
        #endregion

        #region ------------------ Command ------------------

        public Action SelectedSpecAction { get; set; }
        public Action NoneSelectedSpecAction { get; set; }

        /// <summary>
        /// 加载 Command
        /// </summary>
        public DelegateCommand LoadedCommand { get; private set; }
        public DelegateCommand SelectSpcCommand { get; private set; }
        public DelegateCommand NoneSelectCommand { get; private set; }

        public DelegateCommand OpenSpcFileCommand
        {
            get
            {
                if (_openSpcFileCommand == null)
                {
                    _openSpcFileCommand = new DelegateCommand(() =>
                    {
                        OpenFileDialog opfDlg = new OpenFileDialog();
                        opfDlg.FileName = "Document";
                        opfDlg.DefaultExt = ".spc";
                        opfDlg.Filter = "Specifications File (.spc)|*.spc";

                        opfDlg.InitialDirectory = Settings.Default.SpecFolder;
                        Settings.Default.Save();

                        // ShowDialog returns a nullable bool, and GetValueOrDefault turns null
                        // into false, so only a confirmed choice is loaded.
                        if (opfDlg.ShowDialog().GetValueOrDefault())
                        {
                            SpecFile = opfDlg.FileName;
                            _specContent = new SpecContent(SpecFile);
                            SpecList = _specContent.SpecList;
                            // An empty file leaves SelectedSpec unchanged, so SpecLayerList keeps
                            // the layers built before this file was opened.
                            if (SpecList.Count > 0)
                            {
                                SelectedSpec = SpecList[0];
                            }
                            // Stores the chosen file's folder, so the next dialog opens there.
                            Settings.Default.SpecFolder = Path.GetDirectoryName(opfDlg.FileName);
                            Settings.Default.Save();
                        }
                    }, () => true);
                }
                return _openSpcFileCommand;
            }
        }
        #endregion

        #region ------------------ Binding ------------------
        public string SpecFile
        {
            get { return _specFile; }
            set
            {
                SetProperty(ref _specFile, value);
            }
        }
        public ObservableCollection<string> SpecList
        {
            get { return _specList; }
            set
            {
                SetProperty(ref _specList, value);
            }
        }
        public string SelectedSpec
        {
            get { return _selectedSpec; }
            set
            {
                SetProperty(ref _selectedSpec, value);
                // Before any file is loaded, the name is stored but SpecLayerList is not touched.
                if (_specContent != null)
                {
                    var colls = new ObservableCollection<SpecLayer>();
                    // A name that the file lacks (or a file that could not be read) gives an empty
                    // layer list.
                    if (_selectedSpec != null && _specContent.SpecDic.ContainsKey(_selectedSpec))
                    {
                        if (_specContent.SpecDic[_selectedSpec].Keys.Count > 0)
                        {
                            foreach (var key in _specContent.SpecDic[_selectedSpec].Keys)
                            {
                                // Each key of the selected spec's inner dictionary becomes one
                                // SpecLayer with its value, in the dictionary's enumeration order;
                                // a spec with two keys gives two rows.
                                colls.Add(new SpecLayer(key, _specContent.SpecDic[_selectedSpec][key]));
                            }
                        }
                    }
                    SpecLayerList = colls;
                }
            }
        }
        public SpecLayer SelectedLayer
        {
            get { return _selectedLayer; }
            set
            {
                SetProperty(ref _selectedLayer, value);
            }
        }
        public ObservableCollection<SpecLayer> SpecLayerList
        {
            get { return _specLayerList; }
            set
            {
                SetProperty(ref _specLayerList, value);
                // Selecting the first row means a new non-empty list always shows a selected
                // layer; an empty list leaves SelectedLayer at its earlier value.
                if (SpecLayerList.Count > 0)
                {
                    SelectedLayer = SpecLayerList[0];
                }
            }
        }
        #endregion
    }
}
