/*
 * Holds one record as a mutable value set, with each property a direct read and write of its
 * private field and no validation. Unlike the other classes here, it has CiCode and no BillID. The
 * members Discount through DeductSum are decimal, so they default to 0 and need no parsing, while
 * MoneyID, RateRMB and RateUSD remain text. No member is derived from another, and nothing here
 * computes a value from the decimal members.
 */
using System;

namespace PelreRen.Net.Forms.Class
{

    /// <summary>
    /// Without an Equals override, two invoices with the same CiCode are still different objects to
    /// any comparison or hash-based collection.
    /// </summary>
    public class InvoiceList
    {
        private int _isvoid;
        public int IsVoid
        {
            get { return _isvoid; }
            set { _isvoid = value; }
        }
        
        /// <summary>
        /// OpCode is an int, matching BoxupMaster and StockMaster but not the string OpCode of
        /// InnerMaster and PaymentList.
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

        /// <summary>
        /// CiCode starts as null and gets no format or length check.
        /// </summary>
        private string _cicode;
        public string CiCode
        {
            get { return _cicode; }
            set { _cicode = value; }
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
        
        private string _waiter;
        public string Waiter
        {
            get { return _waiter; }
            set { _waiter = value; }
        }

        private string _arkcode;
        public string ArkCode
        {
            get { return _arkcode; }
            set { _arkcode = value; }
        }
        
        /// <summary>
        /// This date can't be null; an unset value reads as DateTime.MinValue, and no order against
        /// To_Date is enforced.
        /// </summary>
        private DateTime _in_date;
        public DateTime In_Date
        {
            get { return _in_date; }
            set { _in_date = value; }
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

        private string _tradeterm;
        public string TradeTerm
        {
            get { return _tradeterm; }
            set { _tradeterm = value; }
        }
        
        /// <summary>
        /// Discount is a decimal, so it starts at 0 rather than null, and a zero here can't be told
        /// apart from a value never set. No range is enforced, so negative values are stored as
        /// given.
        /// </summary>
        private decimal _discount;
        public decimal Discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        
        private decimal _othersum;
        public decimal OtherSum
        {
            get { return _othersum; }
            set { _othersum = value; }
        }
        
        private decimal _firstfare;
        public decimal FirstFare
        {
            get { return _firstfare; }
            set { _firstfare = value; }
        }
        
        private decimal _commision;
        public decimal Commision
        {
            get { return _commision; }
            set { _commision = value; }
        }
        
        private decimal _stickersum;
        public decimal StickerSum
        {
            get { return _stickersum; }
            set { _stickersum = value; }
        }
        
        private decimal _freightage;
        public decimal Freightage
        {
            get { return _freightage; }
            set { _freightage = value; }
        }

        /// <summary>
        /// DeductSum is a decimal here but a string in InnerMaster, so values copied from there
        /// must be parsed first.
        /// </summary>
        private decimal _deductsum;
        public decimal DeductSum
        {
            get { return _deductsum; }
            set { _deductsum = value; }
        }

        private string _moneyid;
        public string MoneyID
        {
            get { return _moneyid; }
            set { _moneyid = value; }
        }

        /// <summary>
        /// RateRMB is text, not a decimal like the members above. Combining a rate with Discount or
        /// the other decimals needs a parse, and decimal.Parse throws FormatException on
        /// non-numeric text and ArgumentNullException on null.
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
        /// The getter and setter hand over the same array reference, so edits to its elements made
        /// anywhere are visible here.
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
        /// AuditDate is not filled when Auditor or AuditInfo is set; it reads DateTime.MinValue
        /// until assigned.
        /// </summary>
        private DateTime _auditdate;
        public DateTime AuditDate
        {
            get { return _auditdate; }
            set { _auditdate = value; }
        }

        /// <summary>
        /// CreatDate is not stamped on construction; callers assign it.
        /// </summary>
        private DateTime _creatdate;
        public DateTime CreatDate
        {
            get { return _creatdate; }
            set { _creatdate = value; }
        }

    }
}
