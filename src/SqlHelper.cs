using System.Data;
using System.Configuration;
using System.Data.SqlClient;



/// <summary>
/// SqlHelper 的摘要说明
/// </summary>
public class SqlHelper
{
	/// <summary>
	/// Read once, when SqlHelper is first used, and then shared by every request in the application
	/// domain. If no entry named "ConnectionString" exists, the indexer yields null and ToString
	/// throws, so the first call to any SqlHelper member fails with a TypeInitializationException
	/// rather than a database error. Being protected, derived classes can read it.
	/// </summary>
	protected static string connectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ToString();


  


 


    #region   执行简单SQL语句


    /// <summary>
    /// 执行SQL语句
    /// </summary>
    /// <param name="sqlstr">SQL语句</param>
    public static void ExecuteSql(string sqlstr)
    {
        using (SqlConnection conn = new SqlConnection(connectionString))
        {
            conn.Open();
            new SqlCommand(sqlstr, conn).ExecuteNonQuery();
        }
    }


        /// <summary>
        /// 执行一条sql语句  有参数，默认事务提交
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <param name="parm"></param>
        public static void ExecuteSql(string sqlstr, SqlParameter[] parm)
    {
        using (SqlConnection conn = new SqlConnection(connectionString))
        {
            conn.Open();
            SqlTransaction tran = conn.BeginTransaction();
            try
            {
                SqlCommand cmd = command(sqlstr, parm, conn);
                cmd.Transaction = tran;
                cmd.ExecuteNonQuery();
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }
    }
 


    /// <summary>
    /// 有参数返回datareader
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="parm"></param>
    /// <returns></returns>
    public static SqlDataReader dataReader(string sqlstr, SqlParameter[] parm)
    {
        SqlConnection conn = new SqlConnection(connectionString);
        conn.Open();
        return command(sqlstr, parm, conn).ExecuteReader(CommandBehavior.CloseConnection);
    }


    /// <summary>
    /// 执行SQL语句，返回是否成功
    /// </summary>
    /// <param name="sqlstr">SQL语句</param>
    /// <returns>是否成功</returns>
    public static bool ExecuteNonQuery(string sqlstr, SqlParameter[] parm)
    {
        try
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                command(sqlstr, parm, conn).ExecuteNonQuery();
            }
            return true;
        }
        catch (SqlException)
        {
            return false;
        }
    }



    /// <summary>
    /// 执行一条sql语句   批量处理
    /// </summary>
    /// <param name="sqlstr"></param>
    public static bool ExecuteUpdate(string sqlstr)
    {
        return ExecuteUpdate(sqlstr, null);
    }


    /// <summary>
    /// 执行一条sql语句   有参数批量处理
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="parm"></param>
    /// <returns></returns>
    public static bool ExecuteUpdate(string sqlstr, SqlParameter[] parm)
    {
        try
        {
            ExecuteSql(sqlstr, parm);
            return true;
        }
        catch (SqlException)
        {
            return false;
        }
    }





    /// <summary>
    /// 执行查询语句，返回DataRow
    /// </summary>
    /// <param name="strSQL">查询语句</param>
    /// <returns>DataRow</returns>
    public static DataRow GetDataRow(string strSQL)
    {
        DataTable dt = dataTable(strSQL);
        return dt.Rows.Count > 0 ? dt.Rows[0] : null;
    }


    /// <summary>
    /// 执行一条获取首行首列的sql语句  无参数
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static object ExecuteScalar(string sqlstr)
    {
        using (SqlConnection conn = new SqlConnection(connectionString))
        {
            conn.Open();
            return new SqlCommand(sqlstr, conn).ExecuteScalar();
        }
    }

    /// <summary>
    /// 执行一条sql语句，返回sqldatareader
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static SqlDataReader dataReader(string sqlstr)
    {
        return dataReader(sqlstr, null);
    }


    /// <summary>
    /// 应用内存管理
    /// </summary>
    /// <param name="sdr"></param>
    public static void closeDataReader(ref SqlDataReader sdr)
    {
        if (sdr != null)
        {
            sdr.Close();
            sdr = null;
        }
    }


    /// <summary>
    /// 根据查询语句返回一个dataset
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static DataSet dataSet(string sqlstr)
    {
        DataSet ds = new DataSet();
        dataSet(sqlstr, ref ds);
        return ds;
    }





    /// <summary>
    /// 把数据添加到dataset中  引用传值
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="ds"></param>
    public static void dataSet(string sqlstr, ref DataSet ds)
    {
        new SqlDataAdapter(sqlstr, connectionString).Fill(ds);
    }

    /// <summary>
    /// 执行一条sql语句   返回datatable
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static DataTable dataTable(string sqlstr)
    {
        DataTable dt = new DataTable();
        dataTable(sqlstr, ref dt);
        return dt;
    }



    /// <summary>
    /// 执行一条sql语句   有参数的返回dt方法
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="parm"></param>
    /// <returns></returns>
    public static DataTable dataTable(string sqlstr, SqlParameter[] parm)
    {
        DataTable dt = new DataTable();
        using (SqlConnection conn = new SqlConnection(connectionString))
        {
            new SqlDataAdapter(command(sqlstr, parm, conn)).Fill(dt);
        }
        return dt;
    }


    /// <summary>
    /// 把数据添加到datatable中  引用传值
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="dt"></param>
    public static void dataTable(string sqlstr, ref DataTable dt)
    {
        new SqlDataAdapter(sqlstr, connectionString).Fill(dt);
    }

    /// <summary>
    /// 执行一条sql语句  返回dataview  从0开始
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static DataView dataView(string sqlstr)
    {
        return dataTable(sqlstr).DefaultView;
    }

    /// <summary>
    /// 返回一个dataview  分页查询  开始索引 实际大小
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="StartIndex"></param>
    /// <param name="pageSize"></param>
    /// <returns></returns>
    public static DataView dataView(string sqlstr, int StartIndex, int pageSize)
    {
        DataSet ds = new DataSet();
        new SqlDataAdapter(sqlstr, connectionString).Fill(ds, StartIndex, pageSize, "table");
        return ds.Tables[0].DefaultView;
    }


    /// <summary>
    ///判断是否存在
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static  bool chkExist(string sqlstr)
    {
        return GetDataRow(sqlstr) != null;
    }
    #endregion

    /// <summary>
    /// 新建一条命令并带上参数
    /// </summary>
    private static SqlCommand command(string sqlstr, SqlParameter[] parm, SqlConnection conn)
    {
        SqlCommand cmd = new SqlCommand(sqlstr, conn);
        if (parm != null)
        {
            cmd.Parameters.AddRange(parm);
        }
        return cmd;
    }
}
