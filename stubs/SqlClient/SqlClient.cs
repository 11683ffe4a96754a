// Stand-in for SQL Server: SQL Server can't be had on these machines, so these few
// System.Data.SqlClient members, just the ones that src/ calls, hand their work to the matching
// classes of the Npgsql package against PostgreSQL. The T-SQL they are given is turned into
// PostgreSQL's dialect by the general rules in SqlCommand.Translate.
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal readonly NpgsqlConnection inner;

        public SqlConnection(string connectionString)
        {
            inner = new NpgsqlConnection(connectionString);
        }

        public void Open()
        {
            inner.Open();
        }

        public void Close()
        {
            inner.Close();
        }

        public SqlTransaction BeginTransaction()
        {
            return new SqlTransaction(inner.BeginTransaction(), this);
        }

        /// <summary>
        /// SQL Server's pool takes back the connection of a SqlConnection that is garbage-collected
        /// without being closed, and callers leave some open that way (a TagInfoProvider made for
        /// one GetTags call); Npgsql's pool never does, so the stand-in closes it here. The other
        /// classes keep their SqlConnection alive while they work; one still busy with an open
        /// reader is tried again at a later collection.
        /// </summary>
        ~SqlConnection()
        {
            if ((inner.FullState & (ConnectionState.Connecting | ConnectionState.Executing | ConnectionState.Fetching)) != 0)
            {
                GC.ReRegisterForFinalize(this);
                return;
            }
            inner.Close();
        }
    }

    public class SqlTransaction
    {
        internal readonly NpgsqlTransaction inner;
        private readonly SqlConnection connection;

        internal SqlTransaction(NpgsqlTransaction inner, SqlConnection connection)
        {
            this.inner = inner;
            this.connection = connection;
        }

        public void Commit()
        {
            inner.Commit();
            GC.KeepAlive(connection);
        }

        public void Rollback()
        {
            inner.Rollback();
            GC.KeepAlive(connection);
        }
    }

    public class SqlParameterCollection
    {
        private readonly NpgsqlParameterCollection inner;

        internal SqlParameterCollection(NpgsqlParameterCollection inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// A bool goes as PostgreSQL's bit, the way SqlClient sends it as SQL Server's bit.
        /// </summary>
        public NpgsqlParameter AddWithValue(string parameterName, object value)
        {
            NpgsqlParameter parameter = inner.AddWithValue(parameterName, value);
            if (value is bool)
            {
                parameter.NpgsqlDbType = NpgsqlDbType.Bit;
            }
            return parameter;
        }
    }

    public class SqlCommand
    {
        internal readonly NpgsqlCommand inner = new NpgsqlCommand();
        private SqlConnection connection;
        private SqlTransaction transaction;

        public SqlCommand()
        {
            Parameters = new SqlParameterCollection(inner.Parameters);
        }

        public SqlCommand(string commandText, SqlConnection connection)
            : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public SqlParameterCollection Parameters { get; private set; }

        public string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = Translate(value); }
        }

        public SqlConnection Connection
        {
            get { return connection; }
            set { connection = value; inner.Connection = value == null ? null : value.inner; }
        }

        public SqlTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; inner.Transaction = value == null ? null : value.inner; }
        }

        public int ExecuteNonQuery()
        {
            int rows = inner.ExecuteNonQuery();
            GC.KeepAlive(connection);
            return rows;
        }

        public SqlDataReader ExecuteReader()
        {
            SqlDataReader reader = new SqlDataReader(inner.ExecuteReader());
            GC.KeepAlive(connection);
            return reader;
        }

        /// <summary>
        /// Outside string literals only: [name] becomes name, a + beside a string literal becomes ||
        /// (T-SQL's string concatenation) and LIKE becomes SIMILAR TO, which keeps T-SQL's [ab]
        /// character sets, % and _.
        /// </summary>
        internal static string Translate(string sql)
        {
            if (sql == null)
            {
                return null;
            }
            string[] parts = Regex.Split(sql, "('[^']*')");
            for (int i = 0; i < parts.Length; i += 2)
            {
                string part = Regex.Replace(parts[i], @"\[([^\]]*)\]", "$1");
                part = Regex.Replace(part, @"^(\s*)\+|\+(\s*)$", "$1||$2");
                parts[i] = Regex.Replace(part, @"\bLIKE\b", "SIMILAR TO", RegexOptions.IgnoreCase);
            }
            return string.Concat(parts);
        }
    }

    public class SqlDataReader
    {
        private readonly NpgsqlDataReader inner;

        internal SqlDataReader(NpgsqlDataReader inner)
        {
            this.inner = inner;
        }

        public object this[int i]
        {
            get { return inner[i]; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public bool NextResult()
        {
            return inner.NextResult();
        }

        public void Close()
        {
            inner.Close();
        }
    }

    public class SqlDataAdapter
    {
        internal readonly NpgsqlDataAdapter inner = new NpgsqlDataAdapter();

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            SelectCommand = new SqlCommand(selectCommandText, selectConnection);
            inner.SelectCommand = SelectCommand.inner;
        }

        public SqlCommand SelectCommand { get; private set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            int rows = inner.Fill(dataSet, srcTable);
            GC.KeepAlive(SelectCommand.Connection);
            return rows;
        }

        public int Update(DataSet dataSet, string srcTable)
        {
            int rows = inner.Update(dataSet, srcTable);
            GC.KeepAlive(SelectCommand.Connection);
            return rows;
        }
    }

    public class SqlCommandBuilder
    {
        private readonly NpgsqlCommandBuilder inner;

        public SqlCommandBuilder(SqlDataAdapter adapter)
        {
            inner = new NpgsqlCommandBuilder(adapter.inner);
        }
    }
}
