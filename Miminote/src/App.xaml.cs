using System.Windows;

namespace Miminote
{
    public partial class App : Application
    {
    }
}
