/*
 * Reads delimited text from a file one row at a time. ReadRow pulls a line, then walks it column
 * by column, sending each column to ReadQuotedColumn or ReadUnquotedColumn depending on whether it
 * opens with the quote character. All three methods share the cursor formed by _currLine and
 * _currPos; each column reader leaves the cursor on the next delimiter or at line end. The quoted
 * reader can pull further lines from _reader when a quoted value spans lines. The delimiter and
 * quote come from the base class and are ';' and '"' unless changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Csv {
    /// <summary>
    /// Used for reading comma-seperated-value files.
    /// </summary>
    public class  CsvFileReader : CsvFileCommon, IDisposable {

        private readonly StreamReader _reader;
        /// <summary>
        /// _currLine becomes null when a quoted value runs to end of file, which ReadRow checks
        /// before looking for a delimiter.
        /// </summary>
        private string _currLine;
        private int _currPos;
        private readonly EmptyLineBehaviorEnum _emptyLineBehavior;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="path">The path to the CSV file to read.</param>
        public CsvFileReader(string path, EmptyLineBehaviorEnum emptyLineBehavior = EmptyLineBehaviorEnum.NoColumns) {
            // The file is opened and decoded with Encoding.Default at construction, so a missing
            // file throws here rather than on the first read.
            _reader = new StreamReader(path, Encoding.Default);

            _emptyLineBehavior = emptyLineBehavior;
        }

        /// <summary>
        /// Reads a row of columns from the current CSV file.
        /// </summary>
        /// <param name="columns">The list of columns to be filled.</param>
        /// <returns><c>false</c> if the last line was reached.</returns>
        public bool ReadRow(List<string> columns) {
            if (columns == null)
                throw new ArgumentNullException("columns");

            #region Indentation Fix
            // The loop repeats only for an empty line under Ignore; any other line breaks out with
            // _currLine set. A behavior value not listed in the switch falls through, and the
            // empty line parses as one empty column. Read errors are reported, then rethrown.
            while (true) {


                try
                {
                    _currLine = _reader.ReadLine();
                    _currPos = 0;
                    if (_currLine == null) return false;

                    if (_currLine.Length == 0)
                    {
                        switch (this._emptyLineBehavior)
                        {
                            case EmptyLineBehaviorEnum.NoColumns:
                                columns.Clear();

                                return true;
                            case EmptyLineBehaviorEnum.Ignore:
                                continue;
                            case EmptyLineBehaviorEnum.EndOfFile:
                                return false;
                        }
                    }
                    
                }
                catch (Exception e) {
                    ReportUtility.Report(new Environment.EnvironmentException(Environment.EnvironmentException.ExceptionType.StartupError, e));
                    throw;
                }

                break;
            
            }
            #endregion

            // lastIdx counts the columns filled so far. The caller's list is reused: existing
            // entries are overwritten and extras are trimmed below. Example with ';': the line a;
            // yields "a" and "" because a trailing delimiter is followed by one more empty column.
            int lastIdx = 0;
            while (true) {
                string column;

                if (_currPos < _currLine.Length  
                    && _currLine[_currPos] == this.Quote)
                    column = ReadQuotedColumn();
                else
                    column = ReadUnquotedColumn();

                if (lastIdx < columns.Count)
                    columns[lastIdx] = column;
                else
                    columns.Add(column);

                lastIdx++;

                // A null line means a quoted column reached end of file; a cursor at line end
                // means the row is done; anything else must be a delimiter to step over.
                if (_currLine == null ||   _currPos == _currLine.Length) {
                    break;
                }

                Debug.Assert(_currLine[_currPos] == this.Delimiter);
                _currPos++;
            }

            //Remove any unused columns from collection
            if (lastIdx < columns.Count) 
                columns.RemoveRange(lastIdx, columns.Count - lastIdx);

            return true;
        }

        /// <summary>
        /// Starts on the opening quote and collects characters until a quote that is not doubled;
        /// each doubled quote adds one quote. Example: for "b""c";d the result is b"c, and the
        /// cursor stops on the ';'.
        /// </summary>
        private string ReadQuotedColumn() {
            Debug.Assert(_currPos < _currLine.Length  && _currLine[_currPos] == this.Quote);
            _currPos++;
            var sb = new StringBuilder();
            while (true) {
                // At line end inside quotes, the value continues on the next line, joined with
                // Environment.NewLine; an empty next line adds another newline. At end of file,
                // the text gathered so far is returned.
                while (_currPos == _currLine.Length) {
                    try  {
                        _currLine = _reader.ReadLine();
                        _currPos = 0;
                        if (_currLine == null) return sb.ToString();

                        sb.Append(System.Environment.NewLine);
                    }
                    catch(Exception e) {
                        ReportUtility.Report(new Environment.EnvironmentException(Environment.EnvironmentException.ExceptionType.StartupError, e));
                        throw;
                    }
                }
                if (_currLine[_currPos] == this.Quote) {
                    int nextPos = _currPos + 1;
                    if (nextPos < _currLine.Length && _currLine[nextPos] == this.Quote)
                        _currPos++;
                    else break;
                }

                sb.Append(_currLine[_currPos++]);
            }

            // The cursor sits on the closing quote here. Any text after it, up to the next
            // delimiter, is appended, so "ab"cd yields abcd.
            if (_currPos < _currLine.Length) {
                Debug.Assert(_currLine[_currPos] == this.Quote);
                _currPos++;

                sb.Append(ReadUnquotedColumn());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the text from the cursor to the next delimiter or to line end and leaves the
        /// cursor there; two adjacent delimiters give an empty string.
        /// </summary>
        private string ReadUnquotedColumn() {
            int startPos = _currPos;

            _currPos = _currLine.IndexOf(this.Delimiter, _currPos);
            if (_currPos == -1)
                _currPos = _currLine.Length;

            if (_currPos > startPos)
                return _currLine.Substring(startPos, _currPos - startPos);

            return string.Empty;
        }

        public void Dispose() {
            _reader.Dispose();
        }
    }
}
