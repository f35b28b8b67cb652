/*
 * Holds one record as a mutable value set, with each public property reading and writing its own
 * private field with no checks or cross-member logic. Its members largely match BoxupMaster, with
 * OpCode as an int and the same F_ text fields. It also has Depots and OpDate and lacks In_Date,
 * so mapping between the two classes by name leaves those members untouched. Defaults are 0, null
 * and DateTime.MinValue according to each type.
 */
using System;

namespace PelreRen.Net.Forms.Class
{

    /// <summary>
    /// Equality is by reference, since no Equals or GetHashCode override exists.
    /// </summary>
    public class StockMaster
    {
        private int _isvoid;
        public int IsVoid
        {
            get { return _isvoid; }
            set { _isvoid = value; }
        }
        
        /// <summary>
        /// OpCode is an int, so assigning from the string OpCode of InnerMaster or PaymentList
        /// needs a parse.
        /// </summary>
        private int _opcode;
        public int OpCode
        {
            get { return _opcode; }
            set { _opcode = value; }
        }

        private int _ispass;
        public int IsPass
        {
            get { return _ispass; }
            set { _ispass = value; }
        }

        private string _billid;
        public string BillID
        {
            get { return _billid; }
            set { _billid = value; }
        }

        private string _belong;
        public string Belong
        {
            get { return _belong; }
            set { _belong = value; }
        }

        private string _client;
        public string Client
        {
            get { return _client; }
            set { _client = value; }
        }

        private string _waiter;
        public string Waiter
        {
            get { return _waiter; }
            set { _waiter = value; }
        }

        private string _portfm;
        public string PortFm
        {
            get { return _portfm; }
            set { _portfm = value; }
        }

        private string _portto;
        public string PortTo
        {
            get { return _portto; }
            set { _portto = value; }
        }

        private string _shipco;
        public string ShipCo
        {
            get { return _shipco; }
            set { _shipco = value; }
        }

        /// <summary>
        /// Depots is a string that starts as null, with no check on content.
        /// </summary>
        private string _depots;
        public string Depots
        {
            get { return _depots; }
            set { _depots = value; }
        }
        
        /// <summary>
        /// OpDate is a value-type date that can't be null and reads DateTime.MinValue until set,
        /// and no order against To_Date or LoadDate is checked.
        /// </summary>
        private DateTime _opdate;
        public DateTime OpDate
        {
            get { return _opdate; }
            set { _opdate = value; }
        }

        private DateTime _to_date;
        public DateTime To_Date
        {
            get { return _to_date; }
            set { _to_date = value; }
        }

        private DateTime _formdate;
        public DateTime FormDate
        {
            get { return _formdate; }
            set { _formdate = value; }
        }

        private DateTime _loaddate;
        public DateTime LoadDate
        {
            get { return _loaddate; }
            set { _loaddate = value; }
        }

        private string _markid;
        public string MarkID
        {
            get { return _markid; }
            set { _markid = value; }
        }

        /// <summary>
        /// These F_ strings share name and type with those in BoxupMaster and InnerMaster.
        /// </summary>
        private string _f_wxyf;
        public string F_wxyf
        {
            get { return _f_wxyf; }
            set { _f_wxyf = value; }
        }

        private string _f_nxyf;
        public string F_nxyf
        {
            get { return _f_nxyf; }
            set { _f_nxyf = value; }
        }

        private string _f_hgtj;
        public string F_hgtj
        {
            get { return _f_hgtj; }
            set { _f_hgtj = value; }
        }

        private string _f_bjhl;
        public string F_bjhl
        {
            get { return _f_bjhl; }
            set { _f_bjhl = value; }
        }

        private string _f_bjlr;
        public string F_bjlr
        {
            get { return _f_bjlr; }
            set { _f_bjlr = value; }
        }

        private string _ark_id;
        public string Ark_ID
        {
            get { return _ark_id; }
            set { _ark_id = value; }
        }

        private string _moneyid;
        public string MoneyID
        {
            get { return _moneyid; }
            set { _moneyid = value; }
        }

        /// <summary>
        /// The rates stay as text, so any arithmetic on them requires the caller to parse, with
        /// culture-dependent separators.
        /// </summary>
        private string _ratermb;
        public string RateRMB
        {
            get { return _ratermb; }
            set { _ratermb = value; }
        }

        private string _rateusd;
        public string RateUSD
        {
            get { return _rateusd; }
            set { _rateusd = value; }
        }

        private string _remarks;
        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        private string _barcode;
        public string Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }        

        private string _opstate;
        public string OpState
        {
            get { return _opstate; }
            set { _opstate = value; }
        }

        private string _payment;
        public string PayMent
        {
            get { return _payment; }
            set { _payment = value; }
        }

        private string _paymode;
        public string PayMode
        {
            get { return _paymode; }
            set { _paymode = value; }
        }

        private string _bankact;
        public string BankAct
        {
            get { return _bankact; }
            set { _bankact = value; }
        }

        /// <summary>
        /// The stored array is the caller's own reference, and reading it back returns that same
        /// instance, not a copy.
        /// </summary>
        private byte[] _markset;
        public byte[] MarkSet
        {
            get { return _markset; }
            set { _markset = value; }
        }

        private string _creator;
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; }
        }

        private string _auditor;
        public string Auditor
        {
            get { return _auditor; }
            set { _auditor = value; }
        }

        private string _auditinfo;
        public string AuditInfo
        {
            get { return _auditinfo; }
            set { _auditinfo = value; }
        }

        /// <summary>
        /// AuditDate is not linked to Auditor or AuditInfo and stays DateTime.MinValue until
        /// written.
        /// </summary>
        private DateTime _auditdate;
        public DateTime AuditDate
        {
            get { return _auditdate; }
            set { _auditdate = value; }
        }

        /// <summary>
        /// CreatDate is not filled on construction; it holds DateTime.MinValue until the caller
        /// sets it.
        /// </summary>
        private DateTime _creatdate;
        public DateTime CreatDate
        {
            get { return _creatdate; }
            set { _creatdate = value; }
        }

    }
}
