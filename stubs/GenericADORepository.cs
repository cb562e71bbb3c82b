// Replacement for Core.Repository.GenericADORepository<T> of the maker's shared framework, which is
// not part of this program: runs the SQL that the subclass supplies through the named ADO.NET
// provider, binding one parameter per property of T and reading rows back into T by column name.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Core.Repository
{
    public abstract class GenericADORepository<T> where T : new()
    {
        private readonly String _connectionString;
        private readonly DbProviderFactory _factory;

        protected GenericADORepository(String pConnectionString, String pProviderName)
        {
            _connectionString = pConnectionString;
            _factory = DbProviderFactories.GetFactory(pProviderName);
        }

        protected abstract String SelectSQL();
        protected abstract String SelectAnySQL(String pSELECT, String pWHERE, String pORDER);
        protected abstract String InsertSQL();
        protected abstract String DeleteSQL(String pWHERE);
        protected abstract String UpdateSQL(String pSET, String pWHERE);

        public IEnumerable<T> SelectData(T pEntity)
        {
            return Query(SelectSQL(), pEntity);
        }

        public IQueryable<T> SelectAnyData(String pSELECT, String pWHERE, String pORDER)
        {
            return Query(SelectAnySQL(pSELECT, pWHERE, pORDER), default(T)).AsQueryable();
        }

        public int InsertData(T pEntity)
        {
            return Execute(InsertSQL(), pEntity);
        }

        public int UpdateData(T pEntity)
        {
            return Execute(UpdateSQL("", ""), pEntity);
        }

        public int DeleteData(T pEntity)
        {
            return Execute(DeleteSQL(""), pEntity);
        }

        public void Dispose()
        {
        }

        private List<T> Query(String pSQL, T pEntity)
        {
            List<T> _lstResult = new List<T>();
            using (DbConnection _connection = Open())
            using (DbCommand _command = CreateCommand(_connection, pSQL, pEntity))
            using (DbDataReader _reader = _command.ExecuteReader())
            {
                PropertyInfo[] _properties = Enumerable.Range(0, _reader.FieldCount).Select(i => typeof(T).GetProperty(_reader.GetName(i))).ToArray();
                while (_reader.Read())
                {
                    T _item = new T();
                    for (int i = 0; i < _properties.Length; i++)
                    {
                        if (_properties[i] != null && !_reader.IsDBNull(i))
                        {
                            Type _type = Nullable.GetUnderlyingType(_properties[i].PropertyType) ?? _properties[i].PropertyType;
                            _properties[i].SetValue(_item, Convert.ChangeType(_reader.GetValue(i), _type, CultureInfo.InvariantCulture));
                        }
                    }
                    _lstResult.Add(_item);
                }
            }
            return _lstResult;
        }

        private int Execute(String pSQL, T pEntity)
        {
            using (DbConnection _connection = Open())
            using (DbCommand _command = CreateCommand(_connection, pSQL, pEntity))
            {
                return _command.ExecuteNonQuery();
            }
        }

        private DbConnection Open()
        {
            DbConnection _connection = _factory.CreateConnection();
            _connection.ConnectionString = _connectionString;
            _connection.Open();
            return _connection;
        }

        private static DbCommand CreateCommand(DbConnection pConnection, String pSQL, T pEntity)
        {
            DbCommand _command = pConnection.CreateCommand();
            _command.CommandText = pSQL;
            if (pEntity != null)
            {
                foreach (PropertyInfo _property in typeof(T).GetProperties())
                {
                    DbParameter _parameter = _command.CreateParameter();
                    _parameter.ParameterName = "@" + _property.Name;
                    _parameter.Value = _property.GetValue(pEntity) ?? DBNull.Value;
                    _command.Parameters.Add(_parameter);
                }
            }
            return _command;
        }
    }
}
