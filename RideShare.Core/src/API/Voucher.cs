/*
 * Talks to the voucher endpoint through the inherited RESTClient engine. GetBalance sends a GET
 * built from methodUrl and AppSettings.AreaCode and reads the "voucher_credit" number from the
 * reply, while AddVoucher posts a typed body and returns a typed reply; both answer only through
 * their callbacks.
 */
using System;
using RideShare.Core.Models;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace RideShare.Core.API
{
    public class Voucher : RESTClient
    {
        public Voucher()
        {
            _methodUrl = "voucher";
        }

        public void GetBalance (Action<float> successCallback, Action<RESTError> errorCallback)
        {
            var queryString = QueryStringFor (methodUrl, AppSettings.AreaCode);

            engine.ExecuteGETAsync (
                queryString,
                s => {
                    // The success callback runs inside the try, so unparsable JSON, a missing or
                    // non-numeric field, or an exception thrown by the callback itself all reach
                    // errorCallback as a RESTError with status -1.
                    try {
                        var json = JObject.Parse (s);
                        // The token's conversion uses the invariant culture, keeping "." as the
                        // decimal separator whatever the device locale is.
                        successCallback ((float)json ["voucher_credit"]);
                    } catch (Exception ex) {
                        errorCallback (new RESTError (-1, ex.Message));
                    }
                },
                errorCallback
            );
        }

        public void AddVoucher(AddVoucherJsonEntity voucher, Action<VoucherAddedJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecutePOSTAsync<AddVoucherJsonEntity, VoucherAddedJsonEntity>(methodUrl, voucher, successCallback, errorCallback);
        }
    }
}
