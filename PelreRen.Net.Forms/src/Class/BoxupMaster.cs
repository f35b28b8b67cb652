/*
 * Carries a single record as a mutable bag of values. Every public property reads and writes its
 * own private field directly, with no constructor, checks, conversions or dependencies between
 * properties. A new instance holds 0 in the int flags, null in the strings and the byte array, and
 * DateTime.MinValue in every date, so a value never set can't be told apart from one explicitly
 * set to that default. Values pass through unchanged, and any trimming, parsing of text numbers or
 * order of assignment is left to the code that fills and reads the object. Many of the same
 * property names recur in InnerMaster, InvoiceList, PaymentList and StockMaster, though some of
 * their types differ.
 */
using System;

namespace PelreRen.Net.Forms.Class
{

    /// <summary>
    /// There is no Equals or GetHashCode override, so two instances holding identical values
    /// compare unequal and hash differently; compare property by property where value equality
    /// matters.
    /// </summary>
    public class BoxupMaster
    {
        /// <summary>
        /// This is an int rather than a bool, so the setter accepts any value; nothing limits it to
        /// 0 and 1, and it starts at 0.
        /// </summary>
        private int _isvoid;
        public int IsVoid
        {
            get { return _isvoid; }
            set { _isvoid = value; }
        }
        
        /// <summary>
        /// OpCode is an int here, but InnerMaster and PaymentList store OpCode as a string, so
        /// copying between those classes needs an explicit conversion that must handle null or
        /// non-numeric text.
        /// </summary>
        private int _opcode;
        public int OpCode
        {
            get { return _opcode; }
            set { _opcode = value; }
        }

        /// <summary>
        /// Like IsVoid, this is an unchecked int that defaults to 0 and has no link to any other
        /// flag.
        /// </summary>
        private int _ispass;
        public int IsPass
        {
            get { return _ispass; }
            set { _ispass = value; }
        }

        /// <summary>
        /// String members start as null, not empty, and the setter stores null, empty or whitespace
        /// exactly as given.
        /// </summary>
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

        private string _arkcode;
        public string ArkCode
        {
            get { return _arkcode; }
            set { _arkcode = value; }
        }

        /// <summary>
        /// LoadHeft is kept as text, so no unit or numeric range is enforced; callers that compute
        /// with it must parse it themselves and handle a failed parse.
        /// </summary>
        private string _loadheft;
        public string LoadHeft
        {
            get { return _loadheft; }
            set { _loadheft = value; }
        }

        private string _lcnumber;
        public string LcNumber
        {
            get { return _lcnumber; }
            set { _lcnumber = value; }
        }

        private string _sonumber;
        public string SoNumber
        {
            get { return _sonumber; }
            set { _sonumber = value; }
        }

        private string _sealcode;
        public string SealCode
        {
            get { return _sealcode; }
            set { _sealcode = value; }
        }

        private string _shipname;
        public string ShipName
        {
            get { return _shipname; }
            set { _shipname = value; }
        }

        private string _shipper;
        public string Shipper
        {
            get { return _shipper; }
            set { _shipper = value; }
        }

        private string _informer;
        public string Informer
        {
            get { return _informer; }
            set { _informer = value; }
        }

        private string _consignee;
        public string Consignee
        {
            get { return _consignee; }
            set { _consignee = value; }
        }

        private string _addressee;
        public string Addressee
        {
            get { return _addressee; }
            set { _addressee = value; }
        }

        private string _applicant;
        public string Applicant
        {
            get { return _applicant; }
            set { _applicant = value; }
        }

        private string _issuingbank;
        public string IssuingBank
        {
            get { return _issuingbank; }
            set { _issuingbank = value; }
        }

        private string _beneficiary;
        public string Beneficiary
        {
            get { return _beneficiary; }
            set { _beneficiary = value; }
        }

        private string _creditlines;
        public string CreditLines
        {
            get { return _creditlines; }
            set { _creditlines = value; }
        }

        private string _ladingbill;
        public string LadingBill
        {
            get { return _ladingbill; }
            set { _ladingbill = value; }
        }

        private string _ladingtype;
        public string LadingType
        {
            get { return _ladingtype; }
            set { _ladingtype = value; }
        }

        /// <summary>
        /// DateTime is a value type, so this can't be null; an unset date reads as
        /// DateTime.MinValue, and its Kind is whatever the caller assigned, with no conversion to
        /// local or UTC time.
        /// </summary>
        private DateTime _in_date;
        public DateTime In_Date
        {
            get { return _in_date; }
            set { _in_date = value; }
        }

        /// <summary>
        /// Nothing ties To_Date to In_Date, so a To_Date earlier than In_Date is stored as given.
        /// </summary>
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
        /// The F_ members are independent strings with no link to each other. The same five names
        /// appear with the same string type in InnerMaster and StockMaster, so values can be
        /// assigned across without conversion.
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

        private string _codeid;
        public string CodeID
        {
            get { return _codeid; }
            set { _codeid = value; }
        }

        private string _moneyid;
        public string MoneyID
        {
            get { return _moneyid; }
            set { _moneyid = value; }
        }
        
        /// <summary>
        /// Rates are strings, not decimals, so their separators survive exactly as typed. Reading
        /// them back depends on the culture used to parse: decimal.Parse of "6,5" under the
        /// invariant culture treats the comma as a group separator and yields 65 rather than 6.5.
        /// </summary>
        private string _ratermb;
        public string RateRMB
        {
            get { return _ratermb; }
            set { _ratermb = value; }
        }

        /// <summary>
        /// RateUSD is independent of RateRMB; setting one never updates the other.
        /// </summary>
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

        private string _payment;
        public string PayMent
        {
            get { return _payment; }
            set { _payment = value; }
        }

        private string _arkbulk;
        public string ArkBulk
        {
            get { return _arkbulk; }
            set { _arkbulk = value; }
        }

        private string _goodsyard;
        public string GoodsYard
        {
            get { return _goodsyard; }
            set { _goodsyard = value; }
        }

        private string _autocode;
        public string AutoCode
        {
            get { return _autocode; }
            set { _autocode = value; }
        }

        private string _boxupman;
        public string BoxupMan
        {
            get { return _boxupman; }
            set { _boxupman = value; }
        }

        private string _opstate;
        public string OpState
        {
            get { return _opstate; }
            set { _opstate = value; }
        }

        private string _boxupsite;
        public string BoxupSite
        {
            get { return _boxupsite; }
            set { _boxupsite = value; }
        }

        /// <summary>
        /// The getter returns the stored array reference itself, and the setter keeps the caller's
        /// array, so changing elements through either reference changes what this object holds.
        /// Copy the array if an independent snapshot is needed.
        /// </summary>
        private byte[] _markset;
        public byte[] MarkSet
        {
            get { return _markset; }
            set { _markset = value; }
        }

        private string _boxuptype;
        public string BoxupType
        {
            get { return _boxuptype; }
            set { _boxuptype = value; }
        }

        /// <summary>
        /// BoxupSums is stored as text, and nothing here adds up or checks any values behind it.
        /// </summary>
        private string _boxupsums;
        public string BoxupSums
        {
            get { return _boxupsums; }
            set { _boxupsums = value; }
        }

        private string _shippingmark;
        public string ShippingMark
        {
            get { return _shippingmark; }
            set { _shippingmark = value; }
        }

        private string _shippinginfo;
        public string ShippingInfo
        {
            get { return _shippinginfo; }
            set { _shippinginfo = value; }
        }

        private string _telexrelease;
        public string TelexRelease
        {
            get { return _telexrelease; }
            set { _telexrelease = value; }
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
        /// AuditDate is independent of Auditor and AuditInfo. Assigning an auditor does not stamp
        /// this date, so it stays DateTime.MinValue until it is written.
        /// </summary>
        private DateTime _auditdate;
        public DateTime AuditDate
        {
            get { return _auditdate; }
            set { _auditdate = value; }
        }

        /// <summary>
        /// CreatDate is not set on construction; a new object holds DateTime.MinValue here until
        /// the caller assigns it.
        /// </summary>
        private DateTime _creatdate;
        public DateTime CreatDate
        {
            get { return _creatdate; }
            set { _creatdate = value; }
        }

        /// <summary>
        /// No relation between ValidDate, IssuingDate and LadingDate is checked, so any order of
        /// these dates is accepted.
        /// </summary>
        private DateTime _validdate;
        public DateTime ValidDate
        {
            get { return _validdate; }
            set { _validdate = value; }
        }

        private DateTime _ladingdate;
        public DateTime LadingDate
        {
            get { return _ladingdate; }
            set { _ladingdate = value; }
        }

        private DateTime _issuingdate;
        public DateTime IssuingDate
        {
            get { return _issuingdate; }
            set { _issuingdate = value; }
        }

    }
}
