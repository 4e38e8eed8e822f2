/*
 * Holds one order as a data contract for JSON serialization and sets working defaults when built
 * in code. Only members marked DataMember are written or read by the data contract serializers;
 * the rest are in-memory fields. The constructor fills strings with empty text, fixes currency and
 * statuses, and derives the placed and shipping dates from the current time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace XML_Orders_Submitter
{
    #region ZenviVelOrder
    [DataContract]
    public class ZenviVelOrder {

        [DataMember]
        public String client_ref { get; set; }
        [DataMember]
        public String date_placed { get; set; }
        [DataMember]
        public int postage_speed { get; set; }
        [DataMember]
        public decimal postage_cost { get; set; }

        [DataMember]
        public ZenviVelShippingContact ShippingContact { get; set; }
        [DataMember]
        public ZenviVelBillingContact BillingContact { get; set; }
        [DataMember]
        public List<ZenviVelItem> items { get; set; }
        [DataMember]
        public decimal total_amount { get; set; }
        [DataMember]
        public String callback_url { get; set; }
        
        /// <summary>
        /// No DataMember from here down, so DataContractJsonSerializer neither writes nor reads
        /// these.
        /// </summary>
        public DateTime create_date;
        public String billing_method { get; set; }
        public string billing_method_number { get; set; }
        public string billing_method_exp_month;
        public string billing_method_exp_year;
        public string order_status { get; set; }
        public string payment_status { get; set; }
        public string selected_shipping_method;
        public bool added_thankyoukit { get; set; }
        public string referringurl;
        public string firstpageurl;

        public decimal subtotal;
        public string currency;

        public DateTime shipping_date;
        public string tracking_no;

        public System.Guid guid;

        /// <summary>
        /// Data contract deserialization does not run this constructor, so these defaults apply
        /// only to orders created with new.
        /// </summary>
        public ZenviVelOrder()
        {
            client_ref = "";
            callback_url = "";
            postage_speed = 1;
            postage_cost = 0;
            total_amount = 0;
            subtotal = 0;
            billing_method = "";
            billing_method_number = "";
            billing_method_exp_month = "";
            billing_method_exp_year = "";
            selected_shipping_method = "";
            order_status = "Active";
            payment_status = "Settled";
            referringurl = "";
            firstpageurl = ""; 
            // Currency is fixed to EUR whatever the machine's culture.
            currency = "EUR";
            create_date = DateTime.Now;
            // The date is written as month/day/two-digit year with 24-hour time, e.g. 03/07/24
            // 15:04:05, with these separators whatever the machine's culture.
            date_placed = create_date.ToString("MM/dd/yy HH:mm:ss", CultureInfo.InvariantCulture);

            tracking_no = "";
            // Orders created before 14:00 ship today. At 13:59 the date is today at midnight; at
            // 14:00 it is the current time plus one day.
            if (DateTime.Now.Hour < 14) {
                shipping_date = DateTime.Today;
            }
            else {
                shipping_date = DateTime.Now.AddDays(1);
            }

            guid = new System.Guid();
        }
    }
    #endregion ZenviVelOrder
}
