/*
 * Pairs a System.Type with an object instance; both public fields are set together by the
 * constructor.
 */
namespace PelreRen.XmlForm
{
    /// <summary>
    /// 验证过滤信息
    /// </summary>
    public struct NoneSignatureStruct {

        public System.Type SignatureType;
        public object Instance;

        public NoneSignatureStruct(System.Type signatureType , object instance) {
	        this.SignatureType = signatureType;
            this.Instance = instance;
        }
    }
}
