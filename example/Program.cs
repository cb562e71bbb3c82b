using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using AutoMapper;
using codBizNameT.Domain.DTOs;
using codBizNameT.Interface.AutoMapperProfile;
using codBizNameT.Repository;
using codBizNameT.Service;
using Stubs;

namespace codBizNameT.Example
{
    public class Program
    {
        public static void Main()
        {
            Start();
            codBizNameService _service = new codBizNameService(new codBizNameRepository(NewDatabase(), "System.Data.SqlClient"));

            // The enclosing parentheses make the three NewData results add up before the string
            // concatenation, so three one-row inserts print 3 rather than 111.
            Console.WriteLine("NewData: " + (_service.NewData(new codBizNameDTO { BizCode = "B01", codCodeVer = 1, BizName = "Bakery", bizCreateDate = new DateTime(2020, 1, 2) })
                + _service.NewData(new codBizNameDTO { BizCode = "B01", codCodeVer = 2, BizName = "Bakery and Cafe" })
                + _service.NewData(new codBizNameDTO { BizCode = "C01", codCodeVer = 1, BizName = "Carpenter", bizStopFlag = "N" })));
            // The DTO carries the new values, and the trailing "C01", 1 are the old keys that
            // locate the row, here renaming Carpenter to Carpentry.
            Console.WriteLine("EditData: " + _service.EditData(new codBizNameDTO { BizCode = "C01", codCodeVer = 1, BizName = "Carpentry" }, "C01", 1));
            Print("SelectDataByKeys B01/1", _service.SelectDataByKeys("B01", 1));
            int _iTotal;
            // Pages are numbered from 0. _iTotal counts the matches over all pages, so both Bakery
            // rows give a total of 2 while only one row is printed.
            Print("SelectDataWithSearchByPage BizName~Bakery, page 0 of size 1", _service.SelectDataWithSearchByPage(new Dictionary<string, string> { { "BizName", "Bakery" } }, 0, 1, out _iTotal));
            Console.WriteLine("  total: " + _iTotal);
            Print("SelectAllData", _service.SelectAllData());
            Console.WriteLine("DeleteDataByKeys B01/2: " + _service.DeleteDataByKeys("B01", 2));
            Print("SelectAllData", _service.SelectAllData());
        }

        /// <summary>
        /// The host's part, once a process: the SQL Server stand-in as the provider, and the maps.
        /// </summary>
        public static void Start()
        {
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlServerStandInFactory.Instance);
            // AutoMapper's static configuration is set once per process, which is why the tests
            // also reach it only through Start.
            Mapper.Initialize(cfg => cfg.AddProfile<codBizNameProfile>());
        }

        /// <summary>
        /// A fresh database file with the table made from the schema file; returns its connection string.
        /// </summary>
        public static string NewDatabase()
        {
            // A new GUID file name in the temp folder gives every call its own empty database.
            string _strConnection = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using (DbConnection _connection = SqlServerStandInFactory.Instance.CreateConnection())
            {
                _connection.ConnectionString = _strConnection;
                _connection.Open();
                DbCommand _command = _connection.CreateCommand();
                // The schema script is read from the sql folder beside the program's binaries and
                // sent as one command.
                _command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sql", "codBizName.sql"));
                _command.ExecuteNonQuery();
            }
            return _strConnection;
        }

        private static void Print(string pTitle, IEnumerable<codBizNameDTO> pRows)
        {
            Console.WriteLine(pTitle + ":");
            foreach (codBizNameDTO _row in pRows)
            {
                // The {3:yyyy-MM-dd} format drops the time part of bizCreateDate.
                Console.WriteLine(string.Format("  {0} {1} {2} {3:yyyy-MM-dd} {4}", _row.BizCode, _row.codCodeVer, _row.BizName, _row.bizCreateDate, _row.bizStopFlag));
            }
        }
    }
}
