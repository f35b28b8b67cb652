/*
 * Holds one record as a mutable set of values, with each public property reading and writing its
 * own private field, with no checks or side effects. Most names and types match BoxupMaster, but
 * OpCode is a string here. The date members include CreateDate and CheckDate rather than CreatDate
 * and AuditDate, so code moving values between the two classes has to convert or map those members
 * explicitly. Defaults follow the language: 0 for the int flags, null for strings and MarkSet, and
 * DateTime.MinValue for dates.
 */
using System;

namespace PelreRen.Net.Forms.Class
{

    /// <summary>
    /// Equality is by reference, since neither Equals nor GetHashCode is overridden.
    /// </summary>
    public class InnerMaster
    {
        /// <summary>
        /// Any int is accepted here; the value is not limited to 0 and 1.
        /// </summary>
        private int _isvoid;
        public int IsVoid
        {
            get { return _isvoid; }
            set { _isvoid = value; }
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

        private string _codeid;
        public string CodeID
        {
            get { return _codeid; }
            set { _codeid = value; }
        }

        private string _belong;
        public string Belong
        {
            get { return _belong; }
            set { _belong = value; }
        }

        /// <summary>
        /// OpCode is a string here, unlike the int OpCode of BoxupMaster, InvoiceList and
        /// StockMaster; a null or non-numeric value can't be converted to those without handling
        /// the failure.
        /// </summary>
        private string _opcode;
        public string OpCode
        {
            get { return _opcode; }
            set { _opcode = value; }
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

        private string _batchno;
        public string BatchNo
        {
            get { return _batchno; }
            set { _batchno = value; }
        }

        /// <summary>
        /// Orderda and OutDate are separate value-type dates with no ordering enforced between
        /// them, and both read as DateTime.MinValue until set.
        /// </summary>
        private DateTime _orderda;
        public DateTime Orderda
        {
            get { return _orderda; }
            set { _orderda = value; }
        }

        private DateTime _outdate;
        public DateTime OutDate
        {
            get { return _outdate; }
            set { _outdate = value; }
        }

        private string _markid;
        public string MarkID
        {
            get { return _markid; }
            set { _markid = value; }
        }

        /// <summary>
        /// The F_ strings match the members of the same names in BoxupMaster and StockMaster in
        /// both name and type.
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

        private string _typeid;
        public string TypeID
        {
            get { return _typeid; }
            set { _typeid = value; }
        }

        private string _moneyid;
        public string MoneyID
        {
            get { return _moneyid; }
            set { _moneyid = value; }
        }

        private string _compact;
        public string Compact
        {
            get { return _compact; }
            set { _compact = value; }
        }

        private string _bargain;
        public string Bargain
        {
            get { return _bargain; }
            set { _bargain = value; }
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
        /// The array reference is shared with the caller in both directions, so element changes
        /// made outside show through here.
        /// </summary>
        private byte[] _markset;
        public byte[] MarkSet
        {
            get { return _markset; }
            set { _markset = value; }
        }

        /// <summary>
        /// Rates are kept as unparsed text, with no format check on assignment.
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

        private string _tradeterm;
        public string TradeTerm
        {
            get { return _tradeterm; }
            set { _tradeterm = value; }
        }

        /// <summary>
        /// DeductPay and DeductSum are strings here, while InvoiceList keeps DeductSum as a
        /// decimal; moving the value across requires parsing, which fails on null or non-numeric
        /// text.
        /// </summary>
        private string _deductpay;
        public string DeductPay
        {
            get { return _deductpay; }
            set { _deductpay = value; }
        }

        private string _deductsum;
        public string DeductSum
        {
            get { return _deductsum; }
            set { _deductsum = value; }
        }

        private string _insurance;
        public string Insurance
        {
            get { return _insurance; }
            set { _insurance = value; }
        }

        private string _creator;
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; }
        }

        /// <summary>
        /// This member is spelled CreateDate, where the other classes in this namespace use
        /// CreatDate, so mapping by property name won't pair the two.
        /// </summary>
        private DateTime _createdate;
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }

        private string _auditor;
        public string Auditor
        {
            get { return _auditor; }
            set { _auditor = value; }
        }

        /// <summary>
        /// CheckDate is not set when Auditor is assigned; it stays DateTime.MinValue until the
        /// caller writes it.
        /// </summary>
        private DateTime _checkdate;
        public DateTime CheckDate
        {
            get { return _checkdate; }
            set { _checkdate = value; }
        }

    }
}
