/*
 * xUnit tests drive codBizNameService against a fresh database per test, so no test sees another's
 * rows. They cover inserts and key lookups, the required-BizCode message on both write paths,
 * edits found by old keys, searches with a quote in the value, paging with totals, rejection of a
 * non-column order clause before anything runs, and deletes by both keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using codBizNameT.Domain.DTOs;
using codBizNameT.Service;
using Xunit;
using static codBizNameT.Tests.TestDatabase;

namespace codBizNameT.Tests
{
    public class codBizNameServiceTests
    {
        [Fact]
        public void NewData_ThenSelectDataByKeys_FindsTheRowWithItsFields()
        {
            codBizNameService _service = NewService();
            DateTime _created = new DateTime(2020, 1, 2, 3, 4, 5);

            Assert.Equal(1, _service.NewData(new codBizNameDTO { BizCode = "B01", codCodeVer = 3, BizName = "Bakery", bizAliasNo = "7", bizAliasName = "Bread", bizCreateDate = _created, bizStopFlag = "N" }));

            codBizNameDTO _row = Assert.Single(_service.SelectDataByKeys("B01", 3));
            // Comparing whole object arrays checks every field at once: the DateTime survives with
            // its seconds, and the unset bizStopDate comes back null.
            Assert.Equal(new object[] { "B01", 3, "Bakery", "7", "Bread", _created, "N", null },
                new object[] { _row.BizCode, _row.codCodeVer, _row.BizName, _row.bizAliasNo, _row.bizAliasName, _row.bizCreateDate, _row.bizStopFlag, _row.bizStopDate });
            // The same BizCode with another version finds nothing, so both keys take part in the
            // lookup.
            Assert.Empty(_service.SelectDataByKeys("B01", 4));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void NewData_And_EditData_WithoutBizCode_ThrowTheCheckMessage_AndWriteNothing(string pBizCode)
        {
            codBizNameService _service = NewService(Row("B01", 1, "Bakery"));

            // The check message is matched exactly, so changing its text in the service breaks
            // both assertions.
            Assert.Equal("1. BizCode不得為空！", Assert.Throws<Exception>(() => _service.NewData(Row(pBizCode, 2, "x"))).Message);
            Assert.Equal("1. BizCode不得為空！", Assert.Throws<Exception>(() => _service.EditData(Row(pBizCode, 1, "x"), "B01", 1)).Message);

            // The single unchanged row proves that neither rejected call wrote anything.
            Assert.Equal("Bakery", Assert.Single(_service.SelectAllData()).BizName);
        }

        [Fact]
        public void EditData_ChangesTheRowFoundByItsOldKeys_AndUnknownKeysChangeNothing()
        {
            codBizNameService _service = NewService(Row("B01", 1, "Bakery"), Row("B01", 2, "Bakery 2"));

            Assert.Equal(1, _service.EditData(Row("B01", 1, "Bakehouse"), "B01", 1));
            // Unknown old keys give 0 affected rows rather than an exception.
            Assert.Equal(0, _service.EditData(Row("X99", 1, "Nobody"), "X99", 1));

            Assert.Equal(new[] { "Bakehouse", "Bakery 2" }, _service.SelectAllData().Select(r => r.BizName));
        }

        [Fact]
        public void SelectDataWithSearchByPage_FiltersCountsPagesAndOrders()
        {
            // The apostrophe in the names and in the search value must not break the statement;
            // three of the four rows contain O'Neil.
            codBizNameService _service = NewService(Row("A01", 1, "O'Neil Farm"), Row("B01", 1, "O'Neil Bakery"), Row("B01", 2, "O'Neil Bakery"), Row("C01", 1, "Carpenter"));
            int _iTotal;

            IEnumerable<codBizNameDTO> _page = _service.SelectDataWithSearchByPage(new Dictionary<string, string> { { "BizName", "O'Neil" } }, 1, 2, out _iTotal);

            // The total counts all three matches, not just the rows on the requested page.
            Assert.Equal(3, _iTotal);
            // With a page size of 2 and pages numbered from 0, page 1 holds only the third match
            // in the service's order: A01/1, B01/2, then B01/1.
            Assert.Equal(new[] { "B01/1" }, Keys(_page));
            Assert.Equal(new[] { "A01/1", "B01/2" }, Keys(_service.SelectDataWithSearchByPage(new Dictionary<string, string> { { "BizName", "O'Neil" } }, 0, 2, out _iTotal)));
        }

        [Fact]
        public void SelectDataWithSearchByPage_RejectsAnOrderClauseThatIsNotColumns_AndRunsNothing()
        {
            codBizNameService _service = NewService(Row("B01", 1));
            int _iTotal;

            // The overload that takes an order text must throw ArgumentException for text that is
            // not a column list.
            Assert.Throws<ArgumentException>(() => _service.SelectDataWithSearchByPage(null, "BizCode; DROP TABLE codBizName", 0, 10, out _iTotal));

            // The row is still there, so the injected DROP TABLE never ran.
            Assert.Single(_service.SelectAllData());
        }

        [Fact]
        public void SelectAllData_ReturnsEveryRow()
        {
            codBizNameService _service = NewService(Row("B01", 1), Row("B01", 2), Row("C01", 1));

            Assert.Equal(new[] { "B01/1", "B01/2", "C01/1" }, Keys(_service.SelectAllData()));
        }

        [Fact]
        public void DeleteDataByKeys_RemovesOnlyTheRowWithBothKeys_AndNeedsABizCode()
        {
            codBizNameService _service = NewService(Row("B01", 1), Row("B01", 2), Row("C01", 2));

            Assert.Equal(1, _service.DeleteDataByKeys("B01", 2));
            // An empty BizCode on delete throws ArgumentNullException, unlike the plain Exception
            // that the insert and edit checks throw.
            Assert.Throws<ArgumentNullException>(() => _service.DeleteDataByKeys("", 1));

            Assert.Equal(new[] { "B01/1", "C01/2" }, Keys(_service.SelectAllData()));
        }
    }
}
