/*
 * Splash window whose whole layout comes from InitializeComponent.
 */
using System.Windows.Forms;

namespace OtterUnitTestFramework.Forms
{
    public partial class SplashForm : Form
    {
        public SplashForm()
        {
            InitializeComponent();
        }
    }
}
