/*
 * Defines exceptions for failed reads from and writes to an Excel Range, plus a holder that
 * switches the application's ScreenUpdating off and on with nesting. Each exception keeps the
 * range involved and either the requested type or the value. When no message is given, each builds
 * one from the range's relative address. The screen-updating holder caches the state it last set
 * and uses a counter, so nested Off calls need matching On calls before Excel redraws again.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ExcelBridge
{
    /// <summary>
    /// Only the constructors that take a range fill Range and RequestedType. The deserialization
    /// constructor restores just the base exception data, so both properties stay null after a
    /// round trip.
    /// </summary>
    [Serializable]
    public class ReadRangeException : ExcelException
    {
        public Microsoft.Office.Interop.Excel.Range Range { get; private set; }
        public Type RequestedType { get; private set; }

        public ReadRangeException() { }
        public ReadRangeException(string message) : base(message) { }
        public ReadRangeException(string message, Exception innerException) : base(message, innerException) { }
        public ReadRangeException(Range rng, Type reqdtype) : base(MyMsg(rng, reqdtype)) { Range = rng; RequestedType = reqdtype; }
        public ReadRangeException(Range rng, Type reqdtype, Exception innerException) : base(MyMsg(rng, reqdtype), innerException) { Range = rng; RequestedType = reqdtype; }
        public ReadRangeException(Range rng, Type reqdtype, string message) : base(message) { Range = rng; RequestedType = reqdtype; }
        public ReadRangeException(Range rng, Type reqdtype, string message, Exception innerException) : base(message, innerException) { Range = rng; RequestedType = reqdtype; }

        // constructor: from (de-)serialization
        protected ReadRangeException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Address[false, false] asks for neither row nor column to be absolute, so the message
        /// shows A1 or A1:C3 rather than $A$1.
        /// </summary>
        private static string MyMsg(Microsoft.Office.Interop.Excel.Range rng, Type reqdtype)
        {
            return $"read from Range '{rng.Address[false, false]}' failed; requested Type: '{reqdtype.ToString()}'";
        }
    }

    /// <summary>
    /// In normal mode the counter starts at 2 with limit 0: each Off adds one, each On takes one
    /// off down to 0, and Excel is switched back on only at 0. Example: created with deactivate,
    /// the counter is 2 and updating is off; the first On leaves 1 and keeps it off, and the second
    /// On reaches 0 and turns it on.
    /// </summary>
    public class ExcelScreenUpdating : IDisposable
    {
        private readonly Microsoft.Office.Interop.Excel.Application _excelAppInstance;
        private bool _screenUpdatingIsOn;
        private int _counter;
        private readonly int _counterLimit;

        internal ExcelScreenUpdating(Microsoft.Office.Interop.Excel.Application excelAppInstance, bool deactivate = false, bool reverseMode = false)
        {
            _excelAppInstance = excelAppInstance;
            _screenUpdatingIsOn = _excelAppInstance.ScreenUpdating;
            _counter = reverseMode ? 0 : 2; //reverseMode is for programmers only!
            // In reverse mode the counter starts at 0 with limit 1, so Off switches off and On
            // switches on at once. The constructor's deactivate does nothing here, since
            // DisableScreenUpdating needs the counter to be at least 1.
            _counterLimit = reverseMode ? 1 : 0;
            if (deactivate) DisableScreenUpdating();
        }

        public void On()
        {
            if (_counter > _counterLimit)
                _counter--;

            if (!this._screenUpdatingIsOn)
                this.EnableScreenUpdating();
        }
        public void Off()
        {
            // With limit 0 the counter grows on every Off with no cap; in reverse mode it stops at
            // 1.
            if (_counter < _counterLimit || _counterLimit == 0)
                _counter++;

            if (this._screenUpdatingIsOn)
                this.DisableScreenUpdating();
        }
        /// <summary>
        /// Restores screen updating whatever the nesting, as the holder is given up.
        /// </summary>
        public void Dispose()
        {
            // Forcing the counter to the limit lets the check in EnableScreenUpdating pass,
            // however many Off calls are still unmatched.
            _counter = _counterLimit;
            if (!this._screenUpdatingIsOn)
                this.EnableScreenUpdating();
        }

        private void EnableScreenUpdating()
        {
            if (_counter <= _counterLimit)
            {
                this._screenUpdatingIsOn = true;
                this._excelAppInstance.ScreenUpdating = true;
            }
        }
        private void DisableScreenUpdating()
        {
            if (_counter >= _counterLimit)
            {
                this._screenUpdatingIsOn = false;
                this._excelAppInstance.ScreenUpdating = false;
            }
        }
    }

    [Serializable]
    public class WriteRangeException : ExcelException
    {
        public Microsoft.Office.Interop.Excel.Range Range { get; private set; }
        public object Value { get; private set; }

        public WriteRangeException() { }
        public WriteRangeException(string message) : base(message) { }
        public WriteRangeException(string message, Exception innerException) : base(message, innerException) { }
        public WriteRangeException(Range range, object value) : base(MyMsg(range, value)) { Range = range; Value = value; }
        public WriteRangeException(Range range, object value, Exception innerException) : base(MyMsg(range, value), innerException) { Range = range; Value = value; }
        public WriteRangeException(Range range, object value, string message) : base(message) { Range = range; Value = value; }
        public WriteRangeException(Range range, object value, string message, Exception innerException) : base(message, innerException) { Range = range; Value = value; }

        // constructor: from (de-)serializeation
        protected WriteRangeException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        private static string MyMsg(Microsoft.Office.Interop.Excel.Range rng, object value)
        {
            // A null value leaves the type text empty through the null-conditional call.
            return $"write to Range '{rng.Address[false, false]}' failed; input value: '{value?.GetType().ToString()}'";
        }
    }
}
