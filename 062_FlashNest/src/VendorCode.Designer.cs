using System.Text;

namespace FlashNest {
	class VendorCode {
        protected const string vendorCodeString = "VENDOR_CODE_PLACEHOLDER";
        
        public static byte[] Code {
            get { 
                System.Text.Encoding encoding = Encoding.Default;
                byte[] result = encoding.GetBytes(vendorCodeString);
                return result; 
            }
        }
    }
}
