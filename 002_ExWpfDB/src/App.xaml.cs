using System.Windows;
using Oracle.ManagedDataAccess.Client;



namespace ExWpfDB
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
      
    }    
}
