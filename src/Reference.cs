/*
 * Wraps a remote SOAP yellow-pages service in a client proxy, plus the XML-serializable classes
 * that its replies deserialize into. Each operation has two forms. The blocking form calls Invoke
 * and casts the first result element. The Begin/End pair lets Begin start the call and End, given
 * the same IAsyncResult, return the same typed value. Each reply class carries an Err field
 * alongside its data.
 */
namespace People_Anyplace.net.serviceobjects.ws2 {
    [System.Web.Services.WebServiceBindingAttribute(Name="DOTSYellowPagesSoap", Namespace="http://www.serviceobjects.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DOTSYellowPages : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every call goes to the fixed endpoint set here unless the inherited Url property is
        /// changed on the instance afterwards.
        /// </summary>
        public DOTSYellowPages() {
            this.Url = "http://ws2.serviceobjects.net/yp/YellowPages.asmx";
        }
        
        /// <summary>
        /// The action URI and namespaces here must match the service contract. Wrapped style sends
        /// the arguments as child elements of one request element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.serviceobjects.com/GetYPListingsByCategoryID", RequestNamespace="http://www.serviceobjects.com/", ResponseNamespace="http://www.serviceobjects.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Listings GetYPListingsByCategoryID(int CategoryID, string PostalCode, int Radius, string LicenseKey) {
            // Invoke maps these values to the method's parameters by position, so their order must
            // match the signature.
            object[] results = this.Invoke("GetYPListingsByCategoryID", new object[] {
                        CategoryID,
                        PostalCode,
                        Radius,
                        LicenseKey});
            // Element 0 of the results holds the return value, deserialized as Listings.
            return ((Listings)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The callback and asyncState ride along on the
        /// returned IAsyncResult, which must later be passed to EndGetYPListingsByCategoryID.
        /// </summary>
        public System.IAsyncResult BeginGetYPListingsByCategoryID(int CategoryID, string PostalCode, int Radius, string LicenseKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetYPListingsByCategoryID", new object[] {
                        CategoryID,
                        PostalCode,
                        Radius,
                        LicenseKey}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits for the call if it has not finished and rethrows any exception raised
        /// while it ran.
        /// </summary>
        public Listings EndGetYPListingsByCategoryID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Listings)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.serviceobjects.com/GetAllYPCategories", RequestNamespace="http://www.serviceobjects.com/", ResponseNamespace="http://www.serviceobjects.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Categories GetAllYPCategories(string LicenseKey) {
            // Only the license key is sent; the whole category list returns in one Categories
            // reply.
            object[] results = this.Invoke("GetAllYPCategories", new object[] {
                        LicenseKey});
            return ((Categories)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllYPCategories(string LicenseKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllYPCategories", new object[] {
                        LicenseKey}, callback, asyncState);
        }
        
        public Categories EndGetAllYPCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Categories)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.serviceobjects.com/GetYPCategoryByID", RequestNamespace="http://www.serviceobjects.com/", ResponseNamespace="http://www.serviceobjects.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Category GetYPCategoryByID(int CategoryID, string LicenseKey) {
            // The category id is sent first and the license key second, matching the parameter
            // order.
            object[] results = this.Invoke("GetYPCategoryByID", new object[] {
                        CategoryID,
                        LicenseKey});
            return ((Category)(results[0]));
        }
        
        public System.IAsyncResult BeginGetYPCategoryByID(int CategoryID, string LicenseKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetYPCategoryByID", new object[] {
                        CategoryID,
                        LicenseKey}, callback, asyncState);
        }
        
        public Category EndGetYPCategoryByID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Category)(results[0]));
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.serviceobjects.com/")]
    public class Listings {        
        /// <summary>
        /// Holds error details reported by the service alongside the listing data.
        /// </summary>
        public Err Error;
        
        /// <summary>
        /// Each repeated Listing element in the reply maps directly into this array, with no
        /// wrapping element around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Listing")]
        public Listing[] Listing;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.serviceobjects.com/")]
    public class Err {
        /// <summary>
        /// All three error fields are strings, so Number is not parsed as a numeric code.
        /// </summary>
        public string Desc;
        
        public string Number;
        
        public string Location;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.serviceobjects.com/")]
    public class Category {
        /// <summary>
        /// This int is the value that GetYPListingsByCategoryID and GetYPCategoryByID expect as
        /// CategoryID.
        /// </summary>
        public int CategoryID;
        
        public string Name;
        
        public Err Error;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.serviceobjects.com/")]
    public class Categories {
        
        /// <summary>
        /// Holds error details returned with the category list.
        /// </summary>
        public Err Error;
        
        /// <summary>
        /// Repeated Category elements fill this array directly, as with Listings.Listing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Category")]
        public Category[] Category;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.serviceobjects.com/")]
    public class Listing {
        /// <summary>
        /// Unlike Category.CategoryID, this is a string, so it cannot be fed back into the lookup
        /// methods without conversion.
        /// </summary>
        public string Category;
        
        public string Description;
        
        public string CompanyName;
        
        public string Address;
        
        public string City;
        
        public string State;
        
        public string Zip;
        
        public string Phone;
        
        /// <summary>
        /// Latitude and Longitude use decimal, so the values deserialized from the reply are held
        /// as exact base-10 numbers rather than binary floating point.
        /// </summary>
        public decimal Latitude;
        
        public decimal Longitude;
    }
}
