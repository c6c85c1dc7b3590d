/*
 * WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace AlienSokoban.Controls
{
    public partial class BackgroundControl : UserControl
    {
        public BackgroundControl()
        {
            InitializeComponent();
        }
    }
}
