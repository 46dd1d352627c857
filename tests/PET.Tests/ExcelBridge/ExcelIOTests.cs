using System;
using System.Collections.Generic;
using System.Linq;
using ExcelBridge;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace PET.Tests.ExcelBridge
{
    /// <summary>ExcelIO on the Excel stand-in: a workbook with a sheet "Data" holding a few named ranges.</summary>
    public class ExcelIOTests
    {
        private readonly Excel.Application _excel = new Excel.Application();
        private readonly Excel.Workbook _book;
        private readonly Excel.Worksheet _sheet;
        private readonly ExcelIO _io = new ExcelIO();

        /// <summary>
        /// The names are workbook-level with sheet-qualified formulas, B2 holds text with a unit
        /// for a length parser, and B3:D3 gets a one-row block so Lengths reads as three values.
        /// </summary>
        public ExcelIOTests()
        {
            _book = _excel.Workbooks.Add();
            _sheet = _book.Sheets[1];
            _sheet.Name = "Data";
            _book.Names.Add("Length", "=Data!$B$2");
            _book.Names.Add("Lengths", "=Data!$B$3:$D$3");
            _book.Names.Add("Grid", "=Data!$B$5:$C$6");
            _sheet.Range["B2"].Value2 = "2.5 m";
            _sheet.Range["B3:D3"].Value2 = new object[,] { { 1.0, 2.0, 3.0 } };
        }

        /// <summary>
        /// A readonly field cannot be passed by ref outside the constructor, hence the local copy
        /// handed to ConnectExcel.
        /// </summary>
        private void Connect()
        {
            var book = _book;
            _io.ConnectExcel(ref book);
        }

        [Fact]
        public void ConnectingToAWorkbookRaisesAfterConnect()
        {
            bool connected = false;
            _io.AfterConnect += () => connected = _io.Workbook == _book;

            Connect();

            Assert.True(connected);
            Assert.Same(_excel, _io.ExcelApplicationInstance);
            Assert.True(_io.SheetExists("Data"));
        }

        [Fact]
        public void NamedCellsAndArraysAreReadThroughTheirParsers()
        {
            Connect();
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, _io.ReadNamedArray1D<double>("Lengths"));
            _io.AddParser("Length", Parsers.ParseLengthTomm);
            _io.AddParser(typeof(double[]), values => values);
            // The expected values show a name's own parser winning over the double parser for
            // Length ("2.5 m" gives 2500 mm, not ten times a number), while each element of
            // Lengths goes through the double parser, 1.0 becoming 10.0.
            _io.AddParser(typeof(double), value => Convert.ToDouble(value) * 10);

            Assert.Equal(2500.0, _io.ReadNamedCell<double>("Length"));
            Assert.Equal(new[] { 10.0, 20.0, 30.0 }, _io.ReadNamedArray1D<double>("Lengths"));
        }

        [Fact]
        public void ABlockWrittenToANamedRangeReadsBack()
        {
            Connect();

            // The 2×2 block fills B5:C6 row by row, so its last element, 4.0, lands in C6.
            _io.WriteNamedRange("Grid", new object[,] { { 1.0, 2.0 }, { 3.0, 4.0 } });

            Assert.Equal(4.0, _sheet.Range["C6"].Value2);
            Assert.Equal(new double[,] { { 1, 2 }, { 3, 4 } }, _io.ReadNamedArray2D<double>("Grid"));
        }

        [Fact]
        public void ChangeHandlersRunWhenTheirCellChanges()
        {
            Connect();
            var changes = new List<string>();
            // B2 lies in the named range Length and B4 is subscribed directly; B9 is covered by
            // neither, so three writes give just two entries, in write order, each with an
            // absolute address.
            _io.AddChangeHandler("Length", (sender, target) => changes.Add("named " + target.Address));
            _io.SubscribeRange("$B$4", target => changes.Add("subscribed " + target.Address));

            _sheet.Range["B2"].Value2 = "3 m";
            _sheet.Range["B4"].Value2 = 7.0;
            _sheet.Range["B9"].Value2 = 1.0;

            Assert.Equal(new[] { "named $B$2", "subscribed $B$4" }, changes);
        }

        /// <summary>
        /// Thickness has no setter, so the mapper entry for F3 targets the protected _Thickness
        /// property by name.
        /// </summary>
        private class Pipe
        {
            public double? Diameter { get; set; }
            protected double? _Thickness { get; set; }
            public double? Thickness => _Thickness;
        }

        [Fact]
        public void MapFillsPropertiesFromTheirCellsAndFollowsChanges()
        {
            Connect();
            _sheet.Range["F2"].Value2 = 323.9;
            _sheet.Range["F3"].Value2 = 15.9;
            var pipe = new Pipe();
            // The F3 entry carries two converters; the asserts show the first turning the cell's
            // 15.9 into 0.0159 on the property, while the one multiplying by 1000 is not exercised
            // here.
            var mapper = new MelroVel.Mapper
            {
                { "F2", "Diameter" },
                { "F3", "_Thickness", new Func<double?, double?>(t => t / 1000), new Func<double?, double?>(t => t * 1000) },
            };

            _io.Map(pipe, mapper);
            Assert.Equal(323.9, pipe.Diameter);
            Assert.Equal(0.0159, pipe.Thickness.Value, 10);
            // ActiveCell of a mapper entry holds the resolved cell, here the Range at F2.
            Assert.Equal("$F$2", ((Excel.Range)mapper["F2"].ActiveCell).Address);

            // These writes happen after Map, so the object must follow them through the sheet's
            // change events; the cleared F3 gives null, and null / 1000 stays null in the nullable
            // converter.
            _sheet.Range["F2"].Value2 = 406.4;
            _sheet.Range["F3"].Value2 = null;
            Assert.Equal(406.4, pipe.Diameter);
            Assert.Null(pipe.Thickness);
        }

        [Fact]
        public void UnitParsersConvertLengthsAndPressures()
        {
            // "2km" parses to 2,000,000 mm and is checked after dividing by 1000; ParseLengthTom
            // gives metres and, like the pressure parsers, a nullable, hence .Value; text without
            // a number throws FormatException.
            Assert.Equal(25.4, Parsers.ParseLengthTomm("1 in"));
            Assert.Equal(2000.0, Parsers.ParseLengthTomm("2km") / 1000);
            Assert.Equal(0.3048, Parsers.ParseLengthTom("1 ft").Value, 10);
            Assert.Equal(25.0, Parsers.ParsePressureTobar("2.5 MPa"));
            Assert.Equal(1.0, Parsers.ParsePressureTobar("100000 Pa").Value, 10);
            Assert.Equal(6.89476, Parsers.ParsePressureToMPa("1000 psi").Value, 5);
            Assert.Throws<FormatException>(() => Parsers.ParseLengthTomm("long"));
        }

        [Fact]
        public void AnUnknownNameIsAnInvalidName()
        {
            Connect();

            // ExcelIO is expected to report an undefined name as InvalidNameException.
            Assert.Throws<InvalidNameException>(() => _io.ReadNamedCell<double>("Nothing"));
        }

        [Fact]
        public void UnlockingRestoresScreenUpdatingAndTheCursor()
        {
            Connect();

            // After LockChanges and ExcelScreenUpdating.Off the asserts expect screen updating
            // off, the wait cursor and EventsLocked; UnlockChanges alone must bring back both
            // screen updating and the default cursor.
            _io.LockChanges();
            _io.ExcelScreenUpdating.Off();
            Assert.False(_excel.ScreenUpdating);
            Assert.Equal(Excel.XlMousePointer.xlWait, _excel.Cursor);
            Assert.True(_io.EventsLocked);

            _io.UnlockChanges();
            Assert.True(_excel.ScreenUpdating);
            Assert.Equal(Excel.XlMousePointer.xlDefault, _excel.Cursor);
        }

        [Fact]
        public void ClearingANamedRangeWorksOnASheetThatIsNotActive()
        {
            Connect();
            _sheet.Names.Add("Block", "=$B$8:$C$8");
            _sheet.Range["B8:C8"].Value2 = new object[,] { { 1.0, 2.0 } };
            var other = _book.Sheets.Add();
            other.Range["B8"].Value2 = 5.0;

            // The name is qualified with its sheet because Data is no longer the active sheet.
            _io.ClearRangeContents("Data!Block");

            Assert.Null(_sheet.Range["B8"].Value2);
            Assert.Null(_sheet.Range["C8"].Value2);
            Assert.Equal(5.0, other.Range["B8"].Value2);
        }

        [Fact]
        public void ClosingTheWorkbookDisconnectsUnlessASubscriberCancels()
        {
            Connect();
            bool askedBeforeClose = false, keepOpen = true;
            // keepOpen sets the cancel flag on each close, so the first Close is cancelled and the
            // second goes through.
            _io.BeforeClose += (ref bool cancel) => { askedBeforeClose = true; cancel = keepOpen; };

            _book.Close();
            // A cancelled close must leave the bridge connected to the same workbook.
            Assert.Same(_book, _io.Workbook);
            Assert.True(_io.HasControl);

            keepOpen = false;
            _book.Close();

            Assert.True(askedBeforeClose);
            Assert.Null(_io.Workbook);
            Assert.False(_io.HasControl);
            Assert.Empty(_excel.Workbooks);
        }
    }
}
