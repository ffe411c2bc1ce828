/*
 * Builds order and upsell requests, sends them to a remote order service over WCF, and logs each
 * outcome. GetOrderServiceCilent creates a proxy with user-name credentials chosen by the
 * IsTestMode app setting. CreateUpSellOrder and CreateNewOrder each build a request, call the
 * service, write a row through Functions.InsertOmsLog and close the proxy with SafeClose in a
 * finally block. Exceptions inside their try blocks are not rethrown: they are reported through
 * Functions.SendException, logged, and turned into an OrderResponse whose ErrorMessage holds a
 * message looked up by key, so callers check the returned response.
 */
using System;
using System.ServiceModel;
using api.zennelor.com.services._2011._04.types.faults;
using System.ServiceModel.Security;

namespace OMS
{
    public static class WCFExtensions
    {
        /// <summary>
        /// Close can throw when the channel is faulted or the close fails; Abort then tears the
        /// channel down without the graceful handshake, so either way the proxy ends up closed. A
        /// null proxy is ignored.
        /// </summary>
        public static void SafeClose(this ICommunicationObject proxy)
        {
            if (proxy == null)
                return;

            try
            {
                proxy.Close();
            }
            catch (Exception)
            {
                proxy.Abort();
            }
        }

        /// <summary>
        /// Returns a new proxy that the caller owns and must close; both order methods below close
        /// it through SafeClose.
        /// </summary>
        public static OrderServiceClient GetOrderServiceCilent()
        {
            // IsTestMode must be present and parse as a byte, or this throws before any proxy
            // exists.
            byte bTestMode = byte.Parse(System.Configuration.ConfigurationManager.AppSettings["IsTestMode"]);

            var orderService = new OrderServiceClient();
            orderService.ClientCredentials.UserName.UserName = System.Configuration.ConfigurationManager.AppSettings["OrderServiceUserName"];

            // 1 picks the test password and 0 the live one; any other value, such as 2, sets the
            // user name but leaves the password unset.
            if (bTestMode == 1)
                orderService.ClientCredentials.UserName.Password = System.Configuration.ConfigurationManager.AppSettings["OrderServiceTestPassword"];
            else if (bTestMode == 0)
                orderService.ClientCredentials.UserName.Password = System.Configuration.ConfigurationManager.AppSettings["OrderServicePassword"];

            // ChainTrust accepts the service's certificate only when it chains to a trusted root
            // authority.
            orderService.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;

            return orderService;
        }

        /// <summary>
        /// Asks the service to create a follow-on order for parentOrderId under merchant 1.
        /// parentOrderId is trimmed before the try block, so a null value throws straight to the
        /// caller instead of reaching the handlers. Returns the service's response on success.
        /// </summary>
        public static api.zennelor.com.services._2011._04.types.OrderResponse CreateUpSellOrder(int visitId, string parentOrderId, int salesProcessId, string clientIpAddress, string PublisherID)
        {
            var orderService = GetOrderServiceCilent();
            api.zennelor.com.services._2011._04.types.UpsellRequest orderRequest = new api.zennelor.com.services._2011._04.types.UpsellRequest()
            {
                ClientIpAddress = clientIpAddress,
                MerchantId = 1,
                ParentOrderId = parentOrderId.Trim(),
                UpsellMode = api.zennelor.com.services._2011._04.types.UpsellModeEnum.CreateNewOrderAndFlipAccountUsage,
                SalesProcessId = salesProcessId,
                PublishierIdentifier = PublisherID
            };

            // Created before the call so the handlers have an object to put ErrorMessage on; when
            // the service call itself throws, Status keeps its default value, and that is what the
            // handlers log.
            var result = new api.zennelor.com.services._2011._04.types.OrderResponse();
            try
            {
                result = orderService.ProcessUpsell(orderRequest);

                // For gateway errors the gateway's own description replaces the service's message,
                // so it is both logged and returned.
                if (result.Status == api.zennelor.com.services._2011._04.types.OrderRequestStatusEnum.GatewayError)
                    result.ErrorMessage = result.OriginalGatewayResponseDescription;

                // If this log call throws, the handlers below run with the service's response
                // still in result and overwrite its ErrorMessage.
                Functions.InsertOmsLog(visitId, "UpSellRequest", (int)result.Status, result.Status.ToString(), result.ErrorMessage, string.Empty);
         
                return result;
            }
            catch (SecurityNegotiationException e)
            {
                // Every handler takes the same three steps: a user-facing message by key, an
                // exception report naming the current page file and this method, and a log row
                // with the exception text in place of the service message.
                result.ErrorMessage = Functions.GetErrorMsg("OPSecurityNegotiationException");
                // Needs a current HTTP request; with no HttpContext this line throws from inside
                // the handler.
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateUpSellOrder");
                Functions.InsertOmsLog(visitId, "UpSellRequest", (int)result.Status, result.Status.ToString(), e.Message, string.Empty);
            }
            catch (FaultException<ValidationFault> e)
            {
                result.ErrorMessage = Functions.GetErrorMsg("OPValidationFault");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateUpSellOrder");
                Functions.InsertOmsLog(visitId, "UpSellRequest", (int)result.Status, result.Status.ToString(), e.Message, string.Empty);
            }
            catch (FaultException<ServiceFault> e)
            {
                result.ErrorMessage = Functions.GetErrorMsg("OPServiceFault");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateUpSellOrder");
                Functions.InsertOmsLog(visitId, "UpSellRequest", (int)result.Status, result.Status.ToString(), e.Message, string.Empty);
            }
            catch (FaultException<NotSupportedCreditCardTypeFault> e)
            {
                result.ErrorMessage = Functions.GetErrorMsg("OPValidationUnsupportedCC");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateUpSellOrder");
                Functions.InsertOmsLog(visitId, "UpSellRequest", (int)result.Status, result.Status.ToString(), e.Message, string.Empty);
            }
            catch (Exception e)
            {
                // Any exception not matched above, including one from the log call, reuses the
                // service-fault message key; this catch has to stay after the specific ones.
                result.ErrorMessage = Functions.GetErrorMsg("OPServiceFault");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateUpSellOrder");
                Functions.InsertOmsLog(visitId, "UpSellRequest", (int)result.Status, result.Status.ToString(), e.Message, string.Empty);
            }
            finally
            {
                // Runs on every path out of the try block, including after the return above has
                // fixed the value, so the proxy is closed whether the call worked or failed.
                orderService.SafeClose();
            }

            // Reached only after one of the handlers has run; the response then carries just the
            // looked-up ErrorMessage.
            return result;
        }

        /// <summary>
        /// Places a new order for merchant 1. Billing and shipping addresses are both sent with
        /// country GB and unknown gender, and the card details are passed through unchanged.
        /// Returns the service's response, or, after a handled exception, a response built here
        /// whose only set field is ErrorMessage.
        /// </summary>
        [System.ServiceModel.FaultContract(typeof(api.zennelor.com.services._2011._04.types.faults.SalesProcessCheckViolationFault))]
        [System.ServiceModel.FaultContract(typeof(api.zennelor.com.services._2011._04.types.faults.ValidationFault))]
        [System.ServiceModel.FaultContract(typeof(api.zennelor.com.services._2011._04.types.faults.NotSupportedCreditCardTypeFault))]
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.FaultContract(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault))]
        [System.ServiceModel.FaultContract(typeof(api.zennelor.com.services._2011._04.types.faults.SalesExclusionViolationFault))]
        [System.ServiceModel.FaultContract(typeof(api.zennelor.com.services._2011._04.types.faults.NotSupportedCurrencyFault))]
        public static api.zennelor.com.services._2011._04.types.OrderResponse CreateNewOrder(int visitId, string publisherId, string clientIpAddress, string billAddress, string billPhoneNumber, string billCity, string billEmail, string billFName, string billLName, string billStateProvince, string billZipCode, string shipAddress, string shipPhoneNumber, string shipCity, string shipEmail, string shipFName, string shipLName, string shipStateProvince, string shipZipCode, string ccNumber, string ccvCode, string ccHolderName, int ccExpireMonth, int ccExpireYear, int salesProcessId, int purchaseQuantity)
        {
            // Only the exact string "1" turns on IgnoreSalesProcessCheckRules; any other value
            // leaves the checks on.
            string dupcheck = Functions.GetAppSettingValue("ZenneLorDuplicateCheck");
            bool blnDupcheck = false;

            if (dupcheck == "1")
                blnDupcheck = true;

            var orderService = GetOrderServiceCilent();
            // Address fields with no input are sent as empty strings rather than left null.
            api.zennelor.com.services._2011._04.types.OrderRequest orderRequest = new api.zennelor.com.services._2011._04.types.OrderRequest()
            {
                CampaignIdentifier = "",  
                CreativeIdentifier = "",
                LandingPage = "rasprry-001",
                IgnoreSalesProcessCheckRules = blnDupcheck,
                PublishierIdentifier = publisherId,
                ClientIpAddress = clientIpAddress,

                BillingAddress = new api.zennelor.com.services._2011._04.types.OrderAddress()
                {
                    AddressLine1 = billAddress,
                    AddressLine2 = "",
                    CellPhoneNumber = "",
                    City = billCity,
                    CountryCode = api.zennelor.com.services._2011._04.types.CountryEnum.GB,
                    Email = billEmail,
                    FirstName = billFName,
                    Gender = api.zennelor.com.services._2011._04.types.GenderTypeEnum.Unknown,
                    HomePhoneNumber = "",
                    LastName = billLName,
                    MiddleName = "",
                    PhoneNumber = billPhoneNumber,
                    StateProvince = billStateProvince,
                    Title = "",
                    WorkPhoneNumber = "",
                    Zipcode = billZipCode,
                },
                ShippingAddress = new api.zennelor.com.services._2011._04.types.OrderAddress()
                {
                    AddressLine1 = shipAddress,
                    AddressLine2 = "",
                    CellPhoneNumber = "",
                    City = shipCity,
                    CountryCode = api.zennelor.com.services._2011._04.types.CountryEnum.GB,
                    Email = shipEmail,
                    FirstName = shipFName,
                    Gender = api.zennelor.com.services._2011._04.types.GenderTypeEnum.Unknown,
                    HomePhoneNumber = "",
                    LastName = shipLName,
                    MiddleName = "",
                    PhoneNumber = shipPhoneNumber,
                    StateProvince = shipStateProvince,
                    Title = "",
                    WorkPhoneNumber = "",
                    Zipcode = shipZipCode,
                },
                PaymentMethod = new api.zennelor.com.services._2011._04.types.OrderPaymentMethod()
                {
                    CreditCardExpireMonth = ccExpireMonth,
                    CreditCardExpireYear = ccExpireYear,
                    CreditCardHolderName = ccHolderName,
                    CreditCardNumber = ccNumber,
                    CreditCardVerificationCode = ccvCode
                },
                MerchantId = 1,
                SalesProcessId = salesProcessId,
                PurchaseQuantity = purchaseQuantity
            };

            // IsTestMode is parsed again here and must still be a byte. Here 1 gives USD and every
            // other value, 2 included, gives GBP.
            byte bTestMode = byte.Parse(System.Configuration.ConfigurationManager.AppSettings["IsTestMode"]);
            if (bTestMode == 1)
                orderRequest.CurrencyCode = api.zennelor.com.services._2011._04.types.CurrencyEnum.USD;
            else
                orderRequest.CurrencyCode = api.zennelor.com.services._2011._04.types.CurrencyEnum.GBP;     


            var result = new api.zennelor.com.services._2011._04.types.OrderResponse();
            try
            {
                result = orderService.CreateOrder(orderRequest);

                // Same substitution as in the upsell path: the gateway's description becomes the
                // error message.
                if (result.Status == api.zennelor.com.services._2011._04.types.OrderRequestStatusEnum.GatewayError)
                    result.ErrorMessage = result.OriginalGatewayResponseDescription;

               // The row has the same shape as the upsell log, but with the customer id in the
               // last column instead of an empty string.
               Functions.InsertOmsLog(visitId, "OrderRequest", (int)result.Status, result.Status.ToString(), result.ErrorMessage, result.CustomerExternalId.ToString());
               return result;
            }
            catch (SecurityNegotiationException e)
            {
                // The handlers follow the same pattern as in CreateUpSellOrder and also log the
                // customer id from result; when the service call threw, result is the object
                // created before the try block.
                result.ErrorMessage = Functions.GetErrorMsg("OPSecurityNegotiationException");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateNewOrder");
                Functions.InsertOmsLog(visitId, "OrderRequest", (int)result.Status, result.Status.ToString(), e.Message, result.CustomerExternalId.ToString());
            }
            catch (FaultException<ValidationFault> e)
            {
                result.ErrorMessage = Functions.GetErrorMsg("OPValidationFault");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateNewOrder");
                Functions.InsertOmsLog(visitId, "OrderRequest", (int)result.Status, result.Status.ToString(), e.Message, result.CustomerExternalId.ToString());
            }
            catch (FaultException<ServiceFault> e)
            {
                result.ErrorMessage = Functions.GetErrorMsg("OPServiceFault");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateNewOrder");
                Functions.InsertOmsLog(visitId, "OrderRequest", (int)result.Status, result.Status.ToString(), e.Message, result.CustomerExternalId.ToString());
            }
            catch (FaultException<NotSupportedCreditCardTypeFault> e)
            {
                result.ErrorMessage = Functions.GetErrorMsg("OPValidationUnsupportedCC");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateNewOrder");
                Functions.InsertOmsLog(visitId, "OrderRequest", (int)result.Status, result.Status.ToString(), e.Message, result.CustomerExternalId.ToString());
            }
            catch (Exception e)
            {
                // This catch must stay last; any other failure, including one from the log call,
                // gets the service-fault message.
                result.ErrorMessage = Functions.GetErrorMsg("OPServiceFault");
                Functions.SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, e, "OMS.WCFExtensions.CreateNewOrder");
                Functions.InsertOmsLog(visitId, "OrderRequest", (int)result.Status, result.Status.ToString(), e.Message, result.CustomerExternalId.ToString());
            }
            finally
            {
                // Closes the proxy on success and on every handled failure.
                orderService.SafeClose();
            }

            return result;
        }
    }




}
