/*
 * Shows the EMPLOYEES table of an Oracle database in a grid and lets the form add, update or
 * delete a row. A single connection is opened in the constructor, shared by every query and closed
 * when the window closes. Selecting a grid row copies its columns into the form and switches the
 * buttons to edit mode. The add, update and delete handlers pass their SQL to AUD, which binds
 * form fields as parameters, runs the statement and reloads the grid when a row changed. resetAll
 * clears the form and returns the buttons to add mode.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Oracle.ManagedDataAccess.Client;

namespace ExWpfDB
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created in setConnection. A failed open leaves it created but not open, which
        /// Window_Loaded detects through its State.
        /// </summary>
        OracleConnection con = null;
        public MainWindow()
        {
            // Connecting before InitializeComponent means any open failure is reported before the
            // window is built, and Window_Loaded then closes it.
            setConnection();
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from a fresh query on each call, replacing the previous view. It is
        /// called on load and after each statement in AUD that changes a row, with the newest hires
        /// listed first.
        /// </summary>
        private void updateDataGrid()
        {
            using OracleCommand command = con.CreateCommand();

            command.CommandText = "SELECT * FROM EMPLOYEES ORDER BY HIRE_DATE DESC";
            command.CommandType = CommandType.Text;

            using OracleDataReader reader = command.ExecuteReader();

            DataTable dataTable = new DataTable();
            
            // Load copies every row and takes the column names from the reader, so the names read
            // in myDataGrid_SelectionChanged must match the table's columns.
            dataTable.Load(reader);

            DataGrid1.ItemsSource = dataTable.DefaultView;

            reader.Close();
        }

        private void setConnection()
        {
            // The connection string is read from the application configuration under this name.
            string conStr = ConfigurationManager.ConnectionStrings["myConnectionString"].ConnectionString;
            con = new OracleConnection(conStr);
            // An open failure is only reported here, and the Loaded handler then closes the
            // window.
            try
            {
                con.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Without an open connection the grid can't be filled, so the window closes after
            // setConnection's message.
            if (con.State != ConnectionState.Open)
            {
                Close();
                return;
            }
            updateDataGrid();            
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            con.Close();
        }

        private void reset_btn_Click(object sender, RoutedEventArgs e)
        {
            resetAll();
        }

        /// <summary>
        /// Runs one insert (state 0), update (1) or delete (2) on the shared connection. The state
        /// picks which form fields become parameters and which message is shown. The parameters
        /// must be added in the same order as the placeholders in sql_stmt. Returns true when a
        /// row was affected.
        /// </summary>
        private bool AUD(string sql_stmt, int state)
        {
            var showMessage = "";
            using OracleCommand command = con.CreateCommand();

            command.CommandText = sql_stmt;
            command.CommandType = CommandType.Text;

            try
            {
                switch (state)
                {
                    case 0:
                        showMessage = "Row Inserted Successfully!";

                        // Int32.Parse throws for an empty or non-numeric ID such as "abc". The
                        // catch below then shows the message, and AUD returns false without
                        // running the statement.
                        command.Parameters.Add("EMPLOYEE_ID", OracleDbType.Int32, 6).Value = Int32.Parse(employee_id_txtbx.Text);
                        command.Parameters.Add("LAST_NAME", OracleDbType.Varchar2, 25).Value = last_name_txtbx.Text;
                        command.Parameters.Add("EMAIL", OracleDbType.Varchar2, 25).Value = email_txtbx.Text;
                        command.Parameters.Add("HIRE_DATE", OracleDbType.Date, 7).Value = date_picker.SelectedDate;
                        command.Parameters.Add("JOB_ID", OracleDbType.Varchar2, 10).Value = job_id_txt.Text;

                        break;

                    case 1:
                        showMessage = "Row Updated Successfully!";

                        command.Parameters.Add("LAST_NAME", OracleDbType.Varchar2, 25).Value = last_name_txtbx.Text;
                        command.Parameters.Add("EMAIL", OracleDbType.Varchar2, 25).Value = email_txtbx.Text;
                        command.Parameters.Add("HIRE_DATE", OracleDbType.Date, 7).Value = date_picker.SelectedDate;
                        // The ID is added last because it is the last placeholder in the UPDATE,
                        // after the three SET values, and parameters are matched to placeholders
                        // in the order they were added.
                        command.Parameters.Add("EMPLOYEE_ID", OracleDbType.Int32, 6).Value = Int32.Parse(employee_id_txtbx.Text);

                        break;

                    case 2:
                        showMessage = "Row Deleted Successfully!";

                        command.Parameters.Add("EMPLOYEE_ID", OracleDbType.Int32, 6).Value = Int32.Parse(employee_id_txtbx.Text);
                        break;
                }

                // ExecuteNonQuery returns the number of affected rows. An update or delete whose
                // ID matches no row returns 0, so no message is shown, the grid is not reloaded
                // and AUD returns false.
                int rs = command.ExecuteNonQuery();
                if (rs > 0)
                {
                    MessageBox.Show(showMessage);
                    updateDataGrid();
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return false;
        }

        private void myDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dg = sender as DataGrid;

            // SelectedItem is null when nothing is selected, and in that case the form is left as
            // it is.
            DataRowView row = dg.SelectedItem as DataRowView;
            if (row != null)
            {
                // Calling ToString on a database NULL gives an empty string, so empty optional
                // columns leave their boxes blank.
                employee_id_txtbx.Text = row["EMPLOYEE_ID"].ToString();
                first_name_txtbx.Text = row["FIRST_NAME"].ToString();
                last_name_txtbx.Text = row["LAST_NAME"].ToString();
                job_id_txt.Text = row["JOB_ID"].ToString();
                email_txtbx.Text = row["EMAIL"].ToString();
                phone_number_txt.Text = row["PHONE_NUMBER"].ToString();
                date_picker.SelectedDate = DateTime.Parse(row["HIRE_DATE"].ToString());
                job_id_txt.Text = row["JOB_ID"].ToString();
                salary_txt.Text = row["SALARY"].ToString();
                commssion_pct_txt.Text = row["COMMISSION_PCT"].ToString();
                manager_id_txt.Text = row["MANAGER_ID"].ToString();
                departent_id_txt.Text = row["DEPARTMENT_ID"].ToString();

                // Selecting a row switches to edit mode. Add is disabled because the form now
                // holds an ID that already exists.
                btn_Add.IsEnabled = false;
                btn_Update.IsEnabled = true;
                btn_Delete.IsEnabled = true;
            }
        }

        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            string query = "INSERT INTO EMPLOYEES(EMPLOYEE_ID, LAST_NAME, EMAIL, HIRE_DATE, JOB_ID) VALUES(:EMPLOYEE_ID, :LAST_NAME, :EMAIL, :HIRE_DATE, :JOB_ID)";

            // After a successful insert, the form switches to edit mode for the entered ID.
            if (AUD(query, 0))
            {
                btn_Add.IsEnabled = false;
                btn_Update.IsEnabled = true;
                btn_Delete.IsEnabled = true;
            }

        }

        private void btn_Update_Click(object sender, RoutedEventArgs e)
        {
            string query = "UPDATE EMPLOYEES SET LAST_NAME = :LAST_NAME,EMAIL=:EMAIL, HIRE_DATE=:HIRE_DATE WHERE EMPLOYEE_ID = :EMPLOYEE_ID";
            // The buttons stay in edit mode whether or not the update changed a row.
            AUD(query, 1);
            
        }

        private void btn_Delete_Click(object sender, RoutedEventArgs e)
        {

            string query = "DELETE FROM EMPLOYEES WHERE EMPLOYEE_ID = :EMPLOYEE_ID";
            AUD(query, 2);
            // The form is cleared after every delete attempt, whether or not a row was removed,
            // which returns the buttons to add mode.
            resetAll();
        }

        /// <summary>
        /// Clears every field of the form and returns the buttons to add mode.
        /// </summary>
        private void resetAll()
        {
            employee_id_txtbx.Text = "";
            first_name_txtbx.Text = "";
            phone_number_txt.Text = "";
            salary_txt.Text = "";
            commssion_pct_txt.Text = "";
            manager_id_txt.Text = "";
            departent_id_txt.Text = "";
            email_txtbx.Text = "";
            last_name_txtbx.Text = "";
            job_id_txt.Text = "";
            date_picker.SelectedDate = null;
            btn_Add.IsEnabled = true;
            btn_Update.IsEnabled = false;
            btn_Delete.IsEnabled = false;
        }

        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            resetAll();
        }
    }
}
