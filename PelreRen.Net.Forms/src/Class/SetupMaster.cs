/*
 * Holds one record as a plain data object: each of its eleven public properties reads and writes
 * its own private backing field directly, with no validation, conversion or change notification.
 * Nine values are strings and two are DateTime. Nothing in the class fills them, so callers set
 * every value they need.
 */
using System;

namespace PelreRen.Net.Forms.Class
{
    public class SetupMaster
    {
        /// <summary>
        /// String fields start as null until their property is assigned.
        /// </summary>
        private string _autoid;
        private string _classid;
        private string _chinese;
        private string _english;
        private string _content;
        private string _remarks;
        private string _creator;
        private string _auditor;
        private string _typename;
        /// <summary>
        /// DateTime is a value type, so both date fields start at DateTime.MinValue rather than
        /// null, and an unset date reads back as that value.
        /// </summary>
        private DateTime _createdate;
        private DateTime _checkdate;

        public string AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public string ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }

        public string Chinese
        {
            set { _chinese = value; }
            get { return _chinese; }
        }
        public string English
        {
            set { _english = value; }
            get { return _english; }
        }

        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }

        public string Remarks
        {
            set { _remarks = value; }
            get { return _remarks; }
        }
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; }
        }

        public string Auditor
        {
            get { return _auditor; }
            set { _auditor = value; }
        }

        public string TypeName
        {
            get { return _typename; }
            set { _typename = value; }
        }

        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }

        public DateTime CheckDate
        {
            get { return _checkdate; }
            set { _checkdate = value; }
        }
    }
}
