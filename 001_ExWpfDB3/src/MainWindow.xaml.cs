using System;
using System.Collections.Generic;
using System.Windows;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Windows.Controls;
using System.Configuration;
using System.Windows.Data;

namespace ExWpfDB3
{

    public partial class MainWindow : Window
    {
        /// <summary>
        /// One connection is shared by every query and by the update.
        /// </summary>
        OracleConnection con; //오라클 DB 연결
        OracleCommand cmd; //Oracle SQL문 수행
        OracleDataAdapter oda; //DataSet 에 DB table의 Schema 채우고 처리 결과 DB에 Update 
        OracleCommandBuilder ocb; // Update 처리 결과 DB에 반영 (추가/ 수정/ 삭제)
        /// <summary>
        /// One DataSet is reused each time a different table is selected.
        /// </summary>
        DataSet ds = new DataSet(); //DB table의 내용을 메모리에 담기

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The connection opened in SetConnection stays open for the life of the window and is
            // closed here.
            con.Close();
        }

        /// <summary>
        /// 연결DB, Connect String, combo box 초기화
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetConnection();
            // Without an open connection the first Fill would throw, so the window closes after
            // the message.
            if (con.State != ConnectionState.Open)
            {
                Close();
                return;
            }
            SetInitComboBox();
        }

        /// <summary>
        /// 연결DB, Connect Sting 설정 메서드
        /// </summary>
        public void SetConnection()
        {
            // The connection string is read from the "MDB" entry of the application configuration
            // file.
            string conString = ConfigurationManager.ConnectionStrings["MDB"].ConnectionString;
            con = new OracleConnection(conString);
            try
            {
                // If opening fails, the message is shown and Window_Loaded closes the window.
                con.Open();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 실행할 Sql문 매개변수로 하는 메서드
        /// </summary>
        /// <param name="sql"></param>
        public void ShowDataGrid(string sql)
        {
            cmd = con.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;

            oda = new OracleDataAdapter(cmd);
            // Fill loads into the first table of the shared DataSet, so every later use of
            // Tables[0] refers to the rows of the most recent query.
            oda.Fill(ds);
            // The grid is bound to the table's default view, so edits in the grid go straight into
            // the DataTable rows that Update later sends to the database.
            datagrid1.ItemsSource = ds.Tables[0].DefaultView;   // DataView보다 DefaultView로 가져오는 것 권장

        }


        /// <summary>
        /// 콤보박스 초기값 설정 메서드
        /// </summary>
        public void SetInitComboBox()
        {
            // This only runs on the first load, so repeated calls never add the three tables
            // twice.
            if(combo.Items.Count == 0)
            {
                ComboBoxItem cbi1 = new ComboBoxItem() { Name = "EMPLOYEES", Content = "employees" };
                ComboBoxItem cbi2 = new ComboBoxItem() { Name = "DEPARTMENTS", Content = "departments" };
                ComboBoxItem cbi3 = new ComboBoxItem() { Name = "JOBS", Content = "jobs" };

                List<ComboBoxItem> lst = new List<ComboBoxItem>();
                lst.Add(cbi1);
                lst.Add(cbi2);
                lst.Add(cbi3);

                foreach(var item in lst)
                {
                    combo.Items.Add(item);
                }

                // Setting the index raises SelectionChanged, which loads the employees table on
                // startup.
                combo.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Combo box 값 설정시 수행 메서드
        /// </summary>
        public void SetComboBox()
        {

            // Branches match on the item's Content text, so the strings here must stay equal to
            // the Content values set in SetInitComboBox.
            string s = ((ComboBoxItem)combo.SelectedItem).Content.ToString();

            string sql = "";

            // Clearing the columns and rows first keeps each table from showing the previous
            // selection's columns or rows.
            datagrid1.Columns.Clear();
            // DataSet.Clear removes rows but keeps table schemas, so Tables[0] still exists for
            // the next Fill.
            ds.Clear();

            if(s=="employees")
            {
                // Sorting by hire_date descending puts the newest hires at the top of the grid.
                sql = "select employee_id, last_name, email, hire_date, job_id from employees order by hire_date desc";

                // 실행할 쿼리 뿌리는 메서드 호출
                ShowDataGrid(sql);

                ///////////////// datagrid 셀 수정/////////////////////////
                // DataGrid 자동 생성 여부 false

                DataGridTextColumn textColumn1 = new DataGridTextColumn();
                textColumn1.Header = "LAST_NAME";
                textColumn1.Binding = new Binding("LAST_NAME");
                datagrid1.Columns.Add(textColumn1);

                DataGridTextColumn textColumn2 = new DataGridTextColumn();
                textColumn2.Header = "EMAIL";
                textColumn2.Binding = new Binding("EMAIL");
                datagrid1.Columns.Add(textColumn2);

                DataGridTemplateColumn templateColumn1 = new DataGridTemplateColumn();
                templateColumn1.Header = "HIRE_DATE";

                // 날짜 형식 지정
                FrameworkElementFactory fef1 = new FrameworkElementFactory(typeof(TextBlock)); // factory FrameworkElementFactory(tupe type)
                Binding binding1 = new Binding();
                binding1.Path = new PropertyPath("HIRE_DATE");
                // Example: a hire date in March 2005 displays as 17/03/2005 rather than the
                // culture's default date and time text.
                binding1.StringFormat = "dd/MM/yyyy";
                fef1.SetBinding(TextBlock.TextProperty, binding1);

                DataTemplate dt1 = new DataTemplate();
                dt1.VisualTree = fef1;
                templateColumn1.CellTemplate = dt1;

                // While editing, a DatePicker is bound to the same HIRE_DATE column, so a picked
                // date is written back to the row.
                FrameworkElementFactory fef2 = new FrameworkElementFactory(typeof(DatePicker));
                Binding binding2 = new Binding();
                binding2.Path = new PropertyPath("HIRE_DATE");
                binding2.StringFormat = "dd/MM/yyyy";
                fef2.SetBinding(DatePicker.SelectedDateProperty, binding2);

                DataTemplate dt2 = new DataTemplate();
                dt2.VisualTree = fef2;
                templateColumn1.CellEditingTemplate = dt2;

                datagrid1.Columns.Add(templateColumn1);


                DataGridTextColumn textColumn3 = new DataGridTextColumn();
                textColumn3.Header = "JOB_ID";
                textColumn3.Binding = new Binding("JOB_ID");
                datagrid1.Columns.Add(textColumn3);

            }
            else if (s == "departments")
            {
                sql = "select department_id, department_name, manager_id, location_id from departments order by department_id";

                // 실행할 쿼리 뿌리는 메서드 호출
                ShowDataGrid(sql);

                ///////////////// datagrid 셀 수정/////////////////////////
                // DataGrid 자동 생성 여부 false

                DataGridTextColumn textColumn1 = new DataGridTextColumn();
                textColumn1.Header = "DEPARTMENT_ID";
                textColumn1.Binding = new Binding("DEPARTMENT_ID");
                datagrid1.Columns.Add(textColumn1);

                DataGridTextColumn textColumn2 = new DataGridTextColumn();
                textColumn2.Header = "DEPARTMENT_NAME";
                textColumn2.Binding = new Binding("DEPARTMENT_NAME");
                datagrid1.Columns.Add(textColumn2);

                DataGridTextColumn textColumn3 = new DataGridTextColumn();
                textColumn3.Header = "MANAGER_ID";
                textColumn3.Binding = new Binding("MANAGER_ID");
                datagrid1.Columns.Add(textColumn3);

                DataGridTextColumn textColumn4 = new DataGridTextColumn();
                textColumn4.Header = "LOCATION_ID";
                textColumn4.Binding = new Binding("LOCATION_ID");
                datagrid1.Columns.Add(textColumn4);

            }
            else if (s == "jobs")
            {
                sql = "select job_id, job_title, min_salary, max_salary from jobs";

                // 실행할 쿼리 뿌리는 메서드 호출
                ShowDataGrid(sql);

                DataGridTextColumn textColumn1 = new DataGridTextColumn();
                textColumn1.Header = "JOB_ID";
                textColumn1.Binding = new Binding("JOB_ID");
                datagrid1.Columns.Add(textColumn1);

                DataGridTextColumn textColumn2 = new DataGridTextColumn();
                textColumn2.Header = "JOB_TITLE";
                textColumn2.Binding = new Binding("JOB_TITLE");
                datagrid1.Columns.Add(textColumn2);

                DataGridTextColumn textColumn3 = new DataGridTextColumn();
                textColumn3.Header = "MIN_SALARY";
                textColumn3.Binding = new Binding("MIN_SALARY");
                datagrid1.Columns.Add(textColumn3);

                DataGridTextColumn textColumn4 = new DataGridTextColumn();
                textColumn4.Header = "MAX_SALARY";
                textColumn4.Binding = new Binding("MAX_SALARY");
                datagrid1.Columns.Add(textColumn4);
            }


        }

        /// <summary>
        /// Combo box 아이템 클릭됐을 때 수행하는 이벤트 핸들러
        /// </summary>
        private void combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetComboBox();
        }


        /// <summary>
        /// DataGrid Row 번호 출력하는 이벤트 핸들러
        /// </summary>
        private void datagrid1_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so rows are numbered from 1. Example: the third row shows
            // "3".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();    // DataGrid 행 번호 자동으로 붙이기
        }

        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            // NewRow only creates a row with this table's columns; the row joins the table when it
            // is inserted.
            DataRow dr = ds.Tables[0].NewRow();
            // SelectedIndex is -1 when nothing is selected.
            int index = datagrid1.SelectedIndex;
            // 지정된 위치에 데이터 삽입. 지정된 행을 강제로 변경 가능 (먼저 선택을 하고 실행: Datagrid에서 선택 필요)
            ds.Tables[0].Rows.InsertAt(dr, index+1);
            datagrid1.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            // The grid's empty new-row line is not a DataRowView, so it is skipped like no selection.
            DataRowView drv = datagrid1.SelectedItem as DataRowView;
            if (drv != null)
            {
                // The row stays in the table marked deleted, so the next Update deletes it from the DB.
                drv.Delete();
            }
        }

        private void btn_edit_Click(object sender, RoutedEventArgs e)
        {
            // The command builder derives the INSERT, UPDATE and DELETE statements from the
            // adapter's current SELECT, so it has to be created after a table has been loaded.
            ocb = new OracleCommandBuilder(oda);

            try
            {
                // These statements come from the columns of the last query, so only that table's
                // changes can be written back.
                oda.UpdateCommand = ocb.GetUpdateCommand();
                oda.InsertCommand = ocb.GetInsertCommand();
                oda.DeleteCommand = ocb.GetDeleteCommand();

                // Update sends every added, changed and deleted row in the DataSet through the
                // matching command. Any database error lands in the catch below and is shown to
                // the user.
                oda.Update(ds);
                MessageBox.Show("Update 입력 성공", "Update", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
         
        }
    }
}
