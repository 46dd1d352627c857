/*
 * Connects to one Excel workbook over COM interop and reads, writes, comments and clears cells
 * through defined names. Connecting subscribes to the workbook's BeforeClose and SheetChange
 * events, sets Workbook, ExcelApplicationInstance and Current, then raises AfterConnect; every
 * later call depends on that state. Reads choose a parser registered under the name, else one
 * registered under the requested type, and pass the range's Value2 through the _ParserUtils
 * helpers. Writes assign Value2 and rewrap ArgumentException and InvalidCastException as
 * WriteRangeException. Dispose releases the COM objects and clears all registrations; it runs on
 * DisconnectExcel or on a workbook close that nobody cancels.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ExcelBridge
{
    // Works via a closely-coupled delegate model.
    // To add parser: AddParser(name, parserdelegate)
    // To operate: ReadNamedCell(name), WriteNamedRange(name, value)
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public partial class ExcelIO : IDisposable
    {
        public event ExcelEventHandler AfterConnect;
        public event BeforeCloseEventHandler BeforeClose;
        public Excel.Application ExcelApplicationInstance { get; private set; }
        public Excel.Workbook Workbook{ get; private set; }
        public bool HasControl { get; private set; }

        /// <summary>
        /// Keyed by the defined name after any "Sheet!" prefix is removed. Every read consults this
        /// table before _parsersByType.
        /// </summary>
        private readonly Dictionary<string, Parser> _parsersByName;
        /// <summary>
        /// The read methods look up T, T[], T[,] or T[][] here, depending on the shape they return,
        /// while GetParser&lt;T&gt; looks up the element type T.
        /// </summary>
        private readonly Dictionary<Type, Parser> _parsersByType;

        /// <summary>
        /// Filled by the mapper overload of WriteNamedRange under name plus mapped value; for
        /// example, name "Rate" and value "Rate2" give the key "RateRate2".
        /// </summary>
        private readonly Dictionary<string, Mapper> _mappers;
        /// <summary>
        /// Keyed by the Range of a defined name. _onSheetChange matches entries by address text,
        /// not by key equality.
        /// </summary>
        private readonly Dictionary<Excel.Range, RangeChangeHandler> _changeHandlers; // can only be one but whatever

        public ExcelScreenUpdating ExcelScreenUpdating { get; private set; }

        public ExcelIO()
        {
            _parsersByName = new Dictionary<string, Parser>();
            _parsersByType = new Dictionary<Type, Parser>();
            _mappers = new Dictionary<string, Mapper>();
            _changeHandlers = new Dictionary<Excel.Range, RangeChangeHandler>();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            ExcelScreenUpdating?.Dispose();

            // FinalReleaseComObject drops every runtime reference to the wrapper, so the
            // properties are nulled next and must not be used until a new ConnectExcel.
            if (Workbook != null && Marshal.IsComObject(Workbook))
                Marshal.FinalReleaseComObject(Workbook);
            if (ExcelApplicationInstance != null && Marshal.IsComObject(ExcelApplicationInstance))
                Marshal.FinalReleaseComObject(ExcelApplicationInstance);

            ExcelApplicationInstance = null;
            Workbook = null;
            HasControl = false;
            // Clears Current only if it still points to this instance, so disposing an older
            // instance leaves a newer connection in place.
            if (Current == this)
                Current = null;
            // Parsers, change handlers and event subscribers are all dropped, so they must be
            // registered again before this instance is reused.
            _parsersByName.Clear();
            _parsersByType.Clear();
            _mappers.Clear();
            _changeHandlers.Clear();
            AfterConnect = null;
            BeforeClose = null;
        }



        #region Basic file handling
        /// <summary>
        /// Subscribes and sets state before raising AfterConnect, so subscribers already see
        /// Workbook, ExcelApplicationInstance and Current.
        /// </summary>
        private void LinkToWorkbook(Excel.Workbook book)
        {
            book.BeforeClose += _onWorkBookBeforeClose;
            book.SheetChange += _onSheetChange;
            Workbook = book;
            ExcelApplicationInstance = book.Application;
            HasControl = true;
            Current = this;
            AfterConnect?.Invoke();
        }

        ///<params>Takes an excel workbook, registers event handlers and stores it.</params>
        public virtual void ConnectExcel(ref Excel.Workbook book)
        {
            // Performs the same steps as LinkToWorkbook, but sets the properties before
            // subscribing to events.
            Workbook = book;
            ExcelApplicationInstance = book.Application;
            // The same BeforeClose handler as in LinkToWorkbook, so a cancelled close keeps the
            // connection here too.
            Workbook.BeforeClose += _onWorkBookBeforeClose;
            Workbook.SheetChange += _onSheetChange;
            HasControl = true;
            Current = this;
            AfterConnect?.Invoke();
        }

        /// <summary>
        /// Runs when Excel starts closing the workbook. BeforeClose subscribers may set cancel; if
        /// none does, this instance disposes itself.
        /// </summary>
        private void _onWorkBookBeforeClose(ref bool cancel)
        {
            BeforeClose?.Invoke(ref cancel);

            if (!cancel)
                Dispose();
        }

        ///<params>Takes a file path to an excel document.</params>
        ///<params>Creates a new excel workbook, registers event handlers and stores it.</params>
        public virtual void ConnectExcel(string path)
        {
           // If opening fails, the exception propagates before any handler or property is set.
           LinkToWorkbook(MelroVelUtility.OpenWorkbook(path));
        }

        ///<params>Remve the Excel object from the class. Calls all excel possible disconnection events</params>
        ///<params>Various teardown functions are called: Dispose()</params>
        public void DisconnectExcel()
        {
            // After this call the instance needs a new ConnectExcel and fresh parser and handler
            // registrations.
            Dispose();
        }

        ///<params>Adds a parser to the excel IO: second time on key overrides first, first addition is usable as a default.</params>
        ///<params>Param 1 is a key name: required for objects that use native interop types.</params>
        ///<params>Param 2 is a parser delegate, loaded in first chronologically as default</params>
        public void AddParser(string name, Parser parser)
        {
            // The name is not checked here; a null name reaches the dictionary indexer, which
            // throws ArgumentNullException.
            if (parser == null)
                throw new ArgumentException("Name and/or Parser must be non-null", nameof(parser));
            _parsersByName[name] = parser ?? throw new ArgumentException("Not null", nameof(parser));
        }

        ///<params>Param 1 type for parser usage</params>
        ///<params>Param 2 is a parser delegate, loaded in first chronologically as default</params>
        public void AddParser(Type t, Parser parser)
        {
            if (t == null)
                throw new ArgumentException("Name and/or Parser must be non-null", nameof(t));
            // Replaces any parser already stored for the same type.
            _parsersByType[t] = parser ?? throw new ArgumentException("Parser must be non-null", nameof(parser));

        }
        #endregion

        #region Excel Event Handler methodology

        /// <params>Locks Excel spreadsheets from changing state.</params>
        public void LockChanges()
        {
            // Disposes any earlier scope first, so repeated LockChanges calls leave only one open.
            ExcelScreenUpdating?.Dispose();
            ExcelScreenUpdating = new ExcelScreenUpdating(ExcelApplicationInstance);
            EventsLocked = true;
            // Requires a connected instance; with ExcelApplicationInstance null this line throws
            // NullReferenceException after EventsLocked is already set.
            ExcelApplicationInstance.Cursor = Excel.XlMousePointer.xlWait;
        }
        /// <params>Unlocks changes to the Excel object state.</params>
        public void UnlockChanges()
        {
            // Also works without a prior LockChanges, because ExcelScreenUpdating is null-checked.
            EventsLocked = false;
            ExcelApplicationInstance.Cursor = Excel.XlMousePointer.xlDefault;
            ExcelScreenUpdating?.Dispose();
            ExcelScreenUpdating = null;
        }
        ///<params>Returns true if excel events are unable to be changed for state.</params>
        public bool EventsLocked { get; private set; }
        #endregion

        #region Excel Changes to State handling
        private RangeChangeHandler[] GetChangeHandlers(Excel.Range target)
        {
            // Address[false, false, xlA1, true] gives a relative A1 reference with workbook and
            // sheet prefix, such as [Book1.xlsx]Sheet1!A1:B2, so the same cells on two sheets do
            // not match. A handler registered for A1:B2 fires only when the changed target is
            // exactly A1:B2, not when only A1 is edited.
            return _changeHandlers.Where(item => item.Key != null && item.Key.Address[
                false,
                false,
                Excel.XlReferenceStyle.xlA1,
                true] == target.Address[
                false,
                false,
                Excel.XlReferenceStyle.xlA1,
                true]).Select(item => item.Value).ToArray();
        }

        /// <summary>
        /// Handlers run in dictionary order; an exception from one stops the rest and propagates
        /// into the event call.
        /// </summary>
        private void _onSheetChange( object sh, Excel.Range target)
        {
            var handlers = GetChangeHandlers(target);
            foreach (var handler in handlers)
            {
                handler(this, target);
            }
        }

        ///<params>Registers an event handler, in place of the default.</params>
        ///<params>Use this if we want to do something when our shoebox changes</params>
        ///<params>Param 1 is a string identifier, either a named range or a sheet name for filtering</params>
        public void AddChangeHandler(string name, RangeChangeHandler handler, string sheetName = null)
        {
            // A missing name or sheet throws before anything is registered. A second registration
            // for an equal Range key replaces the first.
            var range = _getNameFromSheet(name, sheetName).RefersToRange;
            _changeHandlers[range] = handler;
        }
        #endregion

        #region Excel Named Access IO
        private Excel.Name _getNameFromSheet(string name, string sheetName)
        {
            // With a sheet name, the sheet is found by exact, case-sensitive match; First throws
            // InvalidOperationException if none matches, and Names.Item raises a COM error for an
            // unknown name.
            return sheetName == null ? Workbook.Names.Item(name)
                : Workbook.Sheets.Cast<Excel.Worksheet>().First(sheet => sheet.Name.Equals(sheetName)).Names.Item(name); // no extra validation needed, exception will alert us
        }
        /// <summary>
        /// Splits "Sheet1!Rate" into sheetName "Sheet1" and name "Rate", overriding any sheetName
        /// argument. "A!B!C" keeps only A and B, and "!Rate" leaves one element, so split[1] throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void _resolveName(ref string name, ref string sheetName)
        {
            if (name == null)
                throw new InvalidNameException(name, "Tried to use a name, which should not have already been resolved");
            if (!name.Contains("!"))
                return;
            var split = name.Split(new[] {'!'}, StringSplitOptions.RemoveEmptyEntries);
            name = split[1];
            sheetName = split[0];
        }
        
        /// <summary>
        /// Does not split "Sheet!Name" itself; callers run _resolveName first. Only COMException is
        /// rewrapped, while the sheet search's InvalidOperationException passes through.
        /// </summary>
        public Excel.Range GetNamedRange(string name, string sheetName = null)
        {
            try
            {
                // Names.Item throws COMException for an unknown name, and RefersToRange when the
                // name does not refer to a range, for example a constant or formula name. That
                // exception is rewrapped below.
                var resolvedname = _getNameFromSheet(name, sheetName);
                return resolvedname.RefersToRange;
            }
            catch (COMException e)
            {
                // Binds to the (string, Exception) constructor, so this message text is also
                // stored as the exception's Name.
                throw new InvalidNameException($"Failed to acquire a named cell {name}", e);
            }
        }
        public T ReadNamedCell<T>(string name, string sheetName = null)
        {
            _resolveName(ref name, ref sheetName);
            // The name lookup wins over the type lookup. With parsers registered for "Rate" and
            // for double, ReadNamedCell<double>("Rate") uses the "Rate" parser, and with neither
            // registered, parser3 is null.
            var parser3 = _parsersByName.TryGetValue(name, out var parser1) ? parser1
                : _parsersByType.TryGetValue(typeof(T), out var parser) ? parser : null;

            var nameExtract = GetNamedRange(name, sheetName);

            // For a multi-cell range, Value2 is a 1-based object[,], so x[1, 1] is the top-left
            // cell. With no parser3, the first lambda returns x unchanged.
            var resolved = _ParserUtils.ParseNType((object)nameExtract.Value2, null,
                x => parser3?.Invoke(x[1, 1]) ?? x,
                x => GetParser<T>(name)(x[1, 1]),_ParserUtils.InferT<T>);
            
            return _ParserUtils.WholeOrInner(resolved, parser3);
        }

        public T[] ReadNamedArray1D<T>(string name, string sheetName = null)
        {
            _resolveName(ref name, ref sheetName);
            // As in the single-cell read, a missing parser leaves the values as they are.
            var parser3 = _parsersByName.TryGetValue(name, out var parser1) ? parser1
                :  _parsersByType.TryGetValue(typeof(T[]), out var parser) ? parser : null;
                
            var nameExtract = GetNamedRange(name, sheetName);

            // parser3 is found under typeof(T[]), but each element goes through GetParser<T>,
            // which uses a name parser or a typeof(T) parser.
            var outData = _ParserUtils.ArrOrNull(_ParserUtils
                .ParseToObj1D(_ParserUtils.ParseNType((object)nameExtract.Value2, x => parser3?.Invoke(x) ?? x, x => parser3?.Invoke(x) ?? x, (g, i) => _ParserUtils.GetFirstSubsequentNonNull1D(g, i, parser3)(g)) as Array), x => GetParser<T>(name)(x)) as T[];
            // The as-cast yields null whenever the result is not exactly T[], and that turns into
            // this ArgumentException.
            return outData ?? throw new ArgumentException($"Array parser was unable to extract a 1-d array from the named range {name}");
        }

        public T[,] ReadNamedArray2D<T>(string name, string sheetName = null)
        {
            _resolveName(ref name, ref sheetName);
            var parser3 = _parsersByName.TryGetValue(name, out var parser1) ? parser1 
                :  _parsersByType.TryGetValue(typeof(T[,]), out var parser) ? parser : null;

            var nameExtract = GetNamedRange(name, sheetName);
            
            // The element indices e are 0-based, while Cells is 1-based, so the fallback for e =
            // {0, 2} reads Cells[1, 3].
            var outData = _ParserUtils.ToTKd<T[,]>(_ParserUtils
                .ParseToObj2D(_ParserUtils.ParseNType((object)nameExtract.Value2, x => _ParserUtils.ParseToObj1D(x), x => _ParserUtils.ParseToObj2D(x), (g, i) => _ParserUtils.GetFirstSubsequentNonNull2D(g, i, parser3)(g), parser3) as Array),
                (e, o) => GetParser<T>(name)((o as Array)?.GetValue(e[0], e[1]) ?? nameExtract.Cells[e[0] + 1, e[1] + 1].Value2));

                return outData ?? throw new ArgumentException($"Array parser was unable to extract a 2-d array from the named range {name}");
        }
        public T[][] ReadNamedArrayJagged<T>(string name, string sheetName = null)
        {
            _resolveName(ref name, ref sheetName);
            var parser3 = _parsersByName.TryGetValue(name, out var parser1) ? parser1
                : _parsersByType.TryGetValue(typeof(T[][]), out var parser) ? parser : null;

            var nameExtract = GetNamedRange(name, sheetName);
            // The direct cast throws InvalidCastException if ParseNType returns something other
            // than T[][].
            var retval = (T[][])_ParserUtils.ParseNType((object)nameExtract.Value2, (T[][])null,
                arr => _ParserUtils.ParseToObjJagged(arr as Array),
                arr => _ParserUtils.ParseToObjJagged(arr as Array),
                (g, i) => _ParserUtils.GetFirstSubsequentNonNullJagged(g, i, parser3)(g),
                parser3);
   
             // Second pass: each element is read by its index pair and passed through
             // GetParser<T>.
             T[][] outData = _ParserUtils.ToTKdJagged(
                 retval,
                (e, o) => GetParser<T>(name)((o as Array)?.GetValue(e[0], e[1])));

            return outData ?? throw new ArgumentException($"Array parser was unable to extract jagged array from the named range {name}");
        }


        /// <summary>
        /// The parser is chosen when GetParser is called, not when the returned closure runs, so a
        /// parser added later does not affect an existing closure. A null name skips the name
        /// lookup.
        /// </summary>
        private GenericParser<T> GetParser<T>(string name = null)
        {
            var parserByName = name != null && _parsersByName.TryGetValue(name, out var pbn) ? pbn
                : (_parsersByType.TryGetValue(typeof(T), out var pbt) ? pbt : null);
            
            return (o) => _ParserUtils.WholeOrInner(o, parserByName);
        }

        public void WriteNamedRange(string name, object value, string sheetName = null)
        {
            _resolveName(ref name, ref sheetName);
            var namedRange = GetNamedRange(name, sheetName);
            try
            {
                // The (Array) cast throws InvalidCastException for a non-array value such as a
                // single number; the catch below turns that into WriteRangeException.
                var data = _ParserUtils.ParseNType((Array)value,
                    x => _ParserUtils.ParseToObj2D(x as Array),
                    x => _ParserUtils.ParseToObj2D(x as Array),
                    _ParserUtils.WriteObjectArray2D, _ParserUtils.ParseToObj2D);

                WriteNamedRangeUpd(name, data, namedRange, sheetName); 
            }
            catch (Exception e)
            {
                // leftover is the column count modulo the value's rank, with rank 1 for
                // non-arrays. For 3 columns and a 2-D array it is 3 % 2 = 1; for a non-array it is
                // always 0.
                int minCol = namedRange.Column,
                    leftover = namedRange.Columns.Count % ((value as Array)?.Rank ?? 1),
                    minRow = namedRange.Row;
                // Only ArgumentException and InvalidCastException are rewrapped; any other
                // exception is rethrown by throw with its stack intact.
                if (e is ArgumentException)
                    throw new WriteRangeException(namedRange, value, leftover == 0
                            ? $"Datatype passed {(value is Array ? value.GetType().BaseType : value.GetType())} is (unexpectedly) unable to convert to [1x{namedRange.Columns.Count}] output to nd-range of [{namedRange.Rows.Count}x { namedRange.Columns.Count}] - Wrong objecttpe for the parser / type selected!"
                            : $"Datatype passed {(value is Array ? value.GetType().BaseType : value.GetType())} is (unexpectedly) unable to convert to [1x{namedRange.Columns.Count}] output to nd-range of [{namedRange.Rows.Count}x{namedRange.Columns.Count}] - Wrong objecttpe for the parser / type selected! Partially written " + (leftover == 0 ? "" : $"(missing {leftover % ((value as Array)?.Rank ?? 1)} columns)"), e);
                else if (e is InvalidCastException)
                    throw new WriteRangeException(namedRange, value, $"Not parser not set to " +
                        (typeof(Array) == typeof(object[, ]) ?
                            $"'Dimensioned' to give a {((value as Array)?.Rank ?? 1)}-D array " :
                            $"handle array of {typeof(object).GetType()} to a 2-D range " +
                            (leftover == 0 ? "" : $"(missing {leftover} columns) ")), e);
                else throw;
            }
        }

        /// <summary>
        /// Writes value straight into the given range; the name and sheetName parameters do not
        /// affect the write.
        /// </summary>
        public void WriteNamedRangeUpd(string name, object value, Excel.Range namedRange, string sheetName = null)
        {
            try
            {
                // Excel matches a 2-D array to the range's cells, and a single value is written
                // into every cell of the range.
                namedRange.Value2 = value;
            }
            catch (Exception e)
            {
                int minCol = namedRange.Column,
                    leftover = namedRange.Columns.Count % ((value as Array)?.Rank ?? 1),
                    minRow = namedRange.Row;
                if (e is ArgumentException)
                    throw new WriteRangeException(namedRange, value, leftover == 0
                        ? $"Datatype passed {(value is Array ? value.GetType().BaseType : value.GetType())} is (unexpectedly) unable to convert to [1x{namedRange.Columns.Count}] output to nd-range of [{namedRange.Rows.Count}x { namedRange.Columns.Count}] - Wrong objecttpe for the parser / type selected!"
                        : $"Datatype passed {(value is Array ? value.GetType().BaseType : value.GetType())} is (unexpectedly) unable to convert to [1x{namedRange.Columns.Count}] output to nd-range of [{namedRange.Rows.Count}x{namedRange.Columns.Count}] - Wrong objecttpe for the parser / type selected! Partially written " + (leftover == 0 ? "" : $"(missing {leftover % ((value as Array)?.Rank ?? 1)} columns)"), e);
                else if( e is InvalidCastException)
                    throw new WriteRangeException(namedRange, value, $"Not parser not set to " + 
                        (typeof(Array) == typeof(object[,]) ? 
                        $"'Dimensioned' to give a {((value as Array)?.Rank ?? 1)}-D array " :
                        $"handle array of {typeof(object).GetType()} to a 2-D range " +
                        ( leftover == 0 ? "" : $"(missing {leftover} columns) ") ), e);
                else throw;
            }
        }

        public void CommentNamedRangeUpd(string name, object value, Excel.Range namedRange,
            string sheetName = null)
        {
            Excel.Comment comment;
            if (namedRange.Cells.Comment == null
                || string.IsNullOrWhiteSpace(namedRange.Cells.Comment.Text()))
            {
                comment = namedRange.Cells.AddComment(
                        $"Autogenerated comment for {name} (custmomise by filling this box)");
            } // create comment if not available

            // Read again here so both branches work on the comment that exists now.
            comment = namedRange.Cells.Comment;
            // Declared dynamic, so Contains, IndexOf and Substring below bind at runtime to the
            // string methods.
            dynamic commentText = comment.Text();
            string matchString = $"Autogenerated comment for {name}",
                autoGenerateComment = $"Autogenerated comment for {name} ({name})",
                currentValue = " (" + ReadCellUpd<dynamic>(1, 1, namedRange).ToString() + ")";
            int matchInt = 0;

            // Because && short-circuits, matchInt is assigned only when the marker is present.
            if (commentText == null || !(commentText.Contains(matchString) &&
                                         (matchInt = commentText.IndexOf(matchString)) >= 0))
            {
                // The old comment is deleted before AddComment, because a cell holds only one
                // comment.
                comment.Delete();
                comment = namedRange.Cells.AddComment(autoGenerateComment +
                                                      (ReadCellUpd<dynamic>(1, 1, namedRange).ToString() == "" ? "" :
                                                          currentValue));

                return;
            }

            // Ends with a space, so it is never empty and the value part is always appended.
            string currentVal = value.ToString() + " ";
            commentText = commentText.Substring(matchInt, matchString.Length)
                          + (autoGenerateComment + (currentVal == "" ? "" : $" ({currentVal})"));
            comment.Delete();
            comment = namedRange.Cells.AddComment(commentText);
        }

        /// <summary>
        /// Despite its name, sheetName is a Range; row and col are 1-based within it, and only a
        /// type parser for T applies because no name is passed.
        /// </summary>
        public T ReadCellUpd<T>(int row, int col, Excel.Range sheetName)
        {
            var nameExtract = sheetName;
            var resolved = GetParser<T>()(nameExtract.Cells[row, col].Value2);
            return resolved;
        }

        /// Adds mappers to the class mapper dictionary
        public void WriteNamedRange(string name, object value, Mapper mapper, string sheetName = null)
        {
            // The mapped result is the value that gets written, and as a string it is also the
            // name searched for when sheetName is null.
            var writeOutVal = mapper(value);
            var targetName = writeOutVal as string;

            Excel.Worksheet mappedSheet;
            // If the mapped value is not a string, targetName is null and First finds no sheet,
            // throwing InvalidOperationException.
            if (sheetName == null)
                mappedSheet = Workbook.Sheets.Cast<Excel.Worksheet>()
                    .First(sheet => sheet.Names.Cast<Excel.Name>().Any(namee => namee.Name.Equals(targetName)));
            else if (Workbook.Sheets.Cast<Excel.Worksheet>().Any(w => w.Name == sheetName))
                mappedSheet = Workbook.Sheets.Cast<Excel.Worksheet>()
                    .First(sheet => sheet.Name == sheetName);
            else
                throw new InvalidCastException($"Excel workbook does not contain sheet {sheetName}");
            // Looks up the original name, not targetName, among the chosen sheet's names;
            // _resolveName is not applied.
            var namedRange = GetNamedRange(name, mappedSheet.Name);

            WriteNamedRangeUpd(name, writeOutVal, namedRange, sheetName);
            // Records the mapper only after the write succeeds; a failed write leaves _mappers
            // unchanged.
            _mappers[name + writeOutVal] = mapper;
        }

        public void CommentNamedRange(string name, string comment, string sheetName = null)
        {
            _resolveName(ref name, ref sheetName);

            // Falls back to the active sheet when sheetName is null or matches no sheet.
            var sh = Workbook.Sheets.Cast<Excel.Worksheet>()
                .FirstOrDefault(sheet => sheet.Name == sheetName) ?? ExcelApplicationInstance.ActiveSheet;

            var range = ((Excel.Name) sh.Names.Item(name)).RefersToRange;

            if (range.Comment != null && range.Comment.Text() != null &&
                range.Comment.Text().Contains($"Autogenerated comment for {name}"))
            {
                range.Comment.Delete();
            }

            var commentString = $"Autogenerated comment for {name} ";

            if (comment != null)
            {
                commentString += "(" + comment + ")";
            }

            range.AddComment(commentString);
        }

        public void ClearRangeContents(string name, string sheetName = null)
        {
            _resolveName(ref name, ref sheetName);
            // A sheet name is required, either as the argument or as a "Sheet!Name" prefix; with
            // neither, First throws InvalidOperationException.
            var clearRange = Workbook.Sheets.Cast<Excel.Worksheet>()
                      .First(sheet => sheet.Name == sheetName)

                      .Names.Item(name)?.RefersToRange.Cells.Address;

            // A temporary sheet-level name "deleteRange" is created and removed again below. An
            // existing name with that spelling on the sheet is overwritten and then deleted. The
            // address names its sheet and the name is evaluated on that sheet, so a sheet that is
            // not the active one is cleared too.
            Workbook.Sheets.Cast<Excel.Worksheet>()
                .First(sheet => sheet.Name == sheetName).Names
                .Add("deleteRange", RefersToLocal: $"='{sheetName}'!{clearRange}");


            // Evaluate on that sheet resolves the temporary name to its range.
            var clearDelay = Workbook.Sheets.Cast<Excel.Worksheet>()
                .First(sheet => sheet.Name == sheetName).Evaluate("deleteRange");
            clearDelay.ClearContents();
            // The same cells are cleared a second time, through the name's RefersToRange.
            Workbook.Sheets.Cast<Excel.Worksheet>()
                .First(sheet => sheet.Name == sheetName).Names
                .Item("deleteRange").RefersToRange.ClearContents();

            // If any earlier step throws, this line is not reached and the temporary name stays on
            // the sheet.
            Workbook.Sheets.Cast<Excel.Worksheet>()
                .First(sheet => sheet.Name == sheetName).Names.Item("deleteRange").Delete();

        }

        /// <summary>
        /// Compares sheet names exactly and case-sensitively.
        /// </summary>
        public bool SheetExists(string sheetName)
        {
            bool Predicate(Excel.Worksheet sheet) => sheet.Name == sheetName;

            var outData = Workbook.Sheets.Cast<Excel.Worksheet>().Any(Predicate);
            // Runs the same name comparison again through dynamic binding, and only when the typed
            // check found no match.
            return outData || Workbook.Sheets.Cast<Excel.Worksheet>().Any(sheet => { dynamic dynamicSheet = sheet;
                    string sheetname = dynamicSheet.Name;
                    return sheetname == sheetName; });
        }
    }
    #endregion
}
