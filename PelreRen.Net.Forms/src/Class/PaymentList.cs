/*
 * Holds one record as a mutable value set, with every property a plain read and write of its
 * private field. It has IsTime and no IsVoid, and OpCode is a string. The decimal members Lend_In,
 * Loan_To and Balance are stored independently, so changing Lend_In or Loan_To leaves Balance as
 * it was until the caller recomputes and assigns it.
 */
using System;

namespace PelreRen.Net.Forms.Class
{

    public class PaymentList
    {
        /// <summary>
        /// IsTime is an int defaulting to 0, with no range check.
        /// </summary>
        private int _istime;
        public int IsTime
        {
            get { return _istime; }
            set { _istime = value; }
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

        private string _billno;
        public string BillNo
        {
            get { return _billno; }
            set { _billno = value; }
        }

        private string _belong;
        public string Belong
        {
            get { return _belong; }
            set { _belong = value; }
        }

        /// <summary>
        /// OpCode is a string here, as in InnerMaster, but an int in the other classes of this
        /// namespace.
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

        private string _paybank;
        public string PayBank
        {
            get { return _paybank; }
            set { _paybank = value; }
        }

        private string _paytype;
        public string PayType
        {
            get { return _paytype; }
            set { _paytype = value; }
        }

        private string _summary;
        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        private string _batchno;
        public string BatchNo
        {
            get { return _batchno; }
            set { _batchno = value; }
        }

        /// <summary>
        /// AskDate and PayDate are not ordered against each other, so a PayDate before AskDate is
        /// stored as given.
        /// </summary>
        private DateTime _askdate;
        public DateTime AskDate
        {
            get { return _askdate; }
            set { _askdate = value; }
        }

        private DateTime _paydate;
        public DateTime PayDate
        {
            get { return _paydate; }
            set { _paydate = value; }
        }

        private string _moneyid;
        public string MoneyID
        {
            get { return _moneyid; }
            set { _moneyid = value; }
        }

        private string _remarks;
        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        private string _opstate;
        public string OpState
        {
            get { return _opstate; }
            set { _opstate = value; }
        }

        private string _footmode;
        public string FootMode
        {
            get { return _footmode; }
            set { _footmode = value; }
        }

        /// <summary>
        /// Lend_In is a decimal that defaults to 0, and negative values are accepted as given.
        /// </summary>
        private decimal _lend_in;
        public decimal Lend_In
        {
            get { return _lend_in; }
            set { _lend_in = value; }
        }

        private decimal _loan_to;
        public decimal Loan_To
        {
            get { return _loan_to; }
            set { _loan_to = value; }
        }

        /// <summary>
        /// Balance is never computed here: with Lend_In 100 and Loan_To 40 set on a new instance,
        /// Balance still reads 0 until it is assigned.
        /// </summary>
        private decimal _balance;
        public decimal Balance
        {
            get { return _balance; }
            set { _balance = value; }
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

        /// <summary>
        /// Operator is a separate string from Creator and Auditor, and none of the three is filled
        /// from another.
        /// </summary>
        private string _operator;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        private DateTime _creatdate;
        public DateTime CreatDate
        {
            get { return _creatdate; }
            set { _creatdate = value; }
        }

        /// <summary>
        /// This member is spelled AudiaDate, so mapping by name won't pair it with AuditDate on the
        /// other classes; it defaults to DateTime.MinValue.
        /// </summary>
        private DateTime _audiadate;
        public DateTime AudiaDate
        {
            get { return _audiadate; }
            set { _audiadate = value; }
        }

    }
}
