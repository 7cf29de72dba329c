/*
 * Tree node model for a WPF tree view, where each node holds display text, an icon, an expansion
 * flag, a spec-file flag, a parent link and a lazily created child collection. Every settable
 * property raises change notification through Prism's SetProperty. Add links a child in both
 * directions, and Root follows the parent links back up to the top.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;

using Prism.Mvvm;

namespace DXFCK.Model
{
    /// <summary>
    /// ツリーデータのデータモデルクラス
    /// </summary>
    public class ConnectGroup : BindableBase
    {
        #region private変数宣言
        /// <summary>
        /// Starts true, so a new node shows its children until the view collapses it.
        /// </summary>
        private bool _isExpanded = true;
        private bool _isSpecFile = false;
        private string _text = "";
        private ConnectGroup _parent = null;
        /// <summary>
        /// Stays null for a leaf until the first Add, so a binding sees no collection rather than
        /// an empty one.
        /// </summary>
        private ObservableCollection<ConnectGroup> _children = null;
        private ImageSource _icon = null;
        #endregion

        //----------------------------------
        // Get/Set


        /// <summary>
        /// 子ノードを表示状態にするか否か
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set { SetProperty(ref _isExpanded, value); }
        }

        /// <summary>
        /// 仕様から読み込んだ図面部品リストか
        /// </summary>
        public bool IsSpecFile
        {
            get
            {
                return _isSpecFile;
            }
            set { SetProperty(ref _isSpecFile, value); }
        }

        /// <summary>
        /// ツリーに表示する文字列
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>
        /// アイコン設定
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return _icon;
            }
            set { SetProperty(ref _icon, value); }
        }

        /// <summary>
        /// 親ノード
        /// </summary>
        public ConnectGroup Parent
        {
            get
            {
                return _parent;
            }
            set { SetProperty(ref _parent, value); }
        }

        /// <summary>
        /// 最上部のノードを取得する
        /// </summary>
        public ConnectGroup Root
        {
            get
            {
                // Recurses up the parent chain. For a chain root, group, leaf, calling Root on
                // leaf returns root after two recursive calls. A cycle in the Parent links would
                // recurse without end.
                if (Parent == null) return this;
                return Parent.Root;
            }
        }

        /// <summary>
        /// 子ノード
        /// </summary>
        public ObservableCollection<ConnectGroup> Children
        {
            get
            {
                return _children;
            }
            set { SetProperty(ref _children, value); }
        }

        // コンストラクタ
        public ConnectGroup() { }

        //------------------------------------------------
        // Method

        /// <summary>
        /// 子ノードを追加する
        /// </summary>
        /// <param name="child"></param>
        public void Add(ConnectGroup child)
        {
            // Creating the collection through the property raises change notification, so a bound
            // view receives the new collection before the child is inserted.
            if (Children == null) Children = new ObservableCollection<ConnectGroup>();
            // The parent link is set before insertion. The child is not removed from an earlier
            // parent's Children, so reusing a node leaves it listed under both parents.
            child.Parent = this;
            Children.Add(child);
        }
    }
}
