/*
 * Holds one set of receiver details as eight plain text fields, each behind a get/set property
 * that stores and returns the value unchanged.
 */
namespace LorbeTix.Data
{
    /// <summary>
    /// 收货信息：收货人、手机、电话、邮编、省、市、区和街道地址，都以文本保存。
    /// </summary>
    public class TShippingInfo
    {
        /// <summary>
        /// Every field starts as null. No setter trims, validates or parses, so a zip or phone
        /// number stays exactly as given.
        /// </summary>
        private string _receiver_name;

        public string receiver_name
        {
            get { return _receiver_name; }
            set { _receiver_name = value; }
        }

        /// <summary>
        /// Mobile and phone are independent fields, and nothing here fills one from the other.
        /// </summary>
        private string _receiver_mobile;

        public string receiver_mobile
        {
            get { return _receiver_mobile; }
            set { _receiver_mobile = value; }
        }

        private string _receiver_phone;

        public string receiver_phone
        {
            get { return _receiver_phone; }
            set { _receiver_phone = value; }
        }

        private string _receiver_zip;

        public string receiver_zip
        {
            get { return _receiver_zip; }
            set { _receiver_zip = value; }
        }

        /// <summary>
        /// State, city and district are stored separately from receiver_address, which is not
        /// assembled from them.
        /// </summary>
        private string _receiver_state;

        public string receiver_state
        {
            get { return _receiver_state; }
            set { _receiver_state = value; }
        }

        private string _receiver_city;

        public string receiver_city
        {
            get { return _receiver_city; }
            set { _receiver_city = value; }
        }

        private string _receiver_district;

        public string receiver_district
        {
            get { return _receiver_district; }
            set { _receiver_district = value; }
        }

        private string _receiver_address;

        public string receiver_address
        {
            get { return _receiver_address; }
            set { _receiver_address = value; }
        }
    }
}
