using System.Windows;

namespace ExWpfDB3
{
    public partial class App : Application
    {
    }
}
