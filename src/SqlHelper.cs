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
       
    }


        /// <summary>
        /// 执行一条sql语句  有参数，默认事务提交
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <param name="parm"></param>
        public static void ExecuteSql(string sqlstr, SqlParameter[] parm)
    {
       
    }
 


    /// <summary>
    /// 有参数返回datareader
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="parm"></param>
    /// <returns></returns>
    public static SqlDataReader dataReader(string sqlstr, SqlParameter[] parm)
    {
        return null;
    }


    /// <summary>
    /// 执行SQL语句，返回是否成功
    /// </summary>
    /// <param name="sqlstr">SQL语句</param>
    /// <returns>是否成功</returns>
    public static bool ExecuteNonQuery(string sqlstr, SqlParameter[] parm)
    {
        return true;
    }



    /// <summary>
    /// 执行一条sql语句   批量处理
    /// </summary>
    /// <param name="sqlstr"></param>
    public static bool ExecuteUpdate(string sqlstr)
    {
        return true;
    }


    /// <summary>
    /// 执行一条sql语句   有参数批量处理
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="parm"></param>
    /// <returns></returns>
    public static bool ExecuteUpdate(string sqlstr, SqlParameter[] parm)
    {
        return true;
    }





    /// <summary>
    /// 执行查询语句，返回DataRow
    /// </summary>
    /// <param name="strSQL">查询语句</param>
    /// <returns>DataRow</returns>
    public static DataRow GetDataRow(string strSQL)
    {
      
        return null;

    }


    /// <summary>
    /// 执行一条获取首行首列的sql语句  无参数
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static object ExecuteScalar(string sqlstr)
    {
       

        return null;
    }

    /// <summary>
    /// 执行一条sql语句，返回sqldatareader
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static SqlDataReader dataReader(string sqlstr)
    {
       
        return null;
    }


    /// <summary>
    /// 应用内存管理
    /// </summary>
    /// <param name="sdr"></param>
    public static void closeDataReader(ref SqlDataReader sdr)
    {
       

    }


    /// <summary>
    /// 根据查询语句返回一个dataset
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static DataSet dataSet(string sqlstr)
    {
        

        return null;
    }





    /// <summary>
    /// 把数据添加到dataset中  引用传值
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="ds"></param>
    public static void dataSet(string sqlstr, ref DataSet ds)
    {
        
       
       
    }

    /// <summary>
    /// 执行一条sql语句   返回datatable
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static DataTable dataTable(string sqlstr)
    {
        
        return null;
    }



    /// <summary>
    /// 执行一条sql语句   有参数的返回dt方法
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="parm"></param>
    /// <returns></returns>
    public static DataTable dataTable(string sqlstr, SqlParameter[] parm)
    {
        return null;
    }


    /// <summary>
    /// 把数据添加到datatable中  引用传值
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <param name="dt"></param>
    public static void dataTable(string sqlstr, ref DataTable dt)
    {
        
       
    }

    /// <summary>
    /// 执行一条sql语句  返回dataview  从0开始
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static DataView dataView(string sqlstr)
    {
        return null;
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
        return null;
    }


    /// <summary>
    ///判断是否存在
    /// </summary>
    /// <param name="sqlstr"></param>
    /// <returns></returns>
    public static  bool chkExist(string sqlstr)
    {
        return true;
    }
    #endregion
}
