namespace DomainDataSourceExample.Web {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    
    
    /// <summary>
    /// The 'Customer' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/DomainDataSourceExample.Web")]
    public sealed class Customer : Entity {
        
        /// <summary>
        /// Backing fields are written only by the setters below, so every change passes through
        /// validation and change notification.
        /// </summary>
        private string _address;
        
        private string _city;
        
        private string _companyName;
        
        private string _contactName;
        
        private string _contactTitle;
        
        private string _country;
        
        private string _customerID;
        
        private string _fax;
        
        private string _phone;
        
        private string _postalCode;
        
        private string _region;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Customer"/> class.
        /// </summary>
        public Customer() {
        }
        
        /// <summary>
        /// At most 60 characters, checked by ValidateProperty whenever a different value is set.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(60)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this._address;
            }
            set {
                // Assigning an equal value does nothing: no validation, no events, no tracked
                // change. String comparison is by value, so a new but equal string also counts as
                // unchanged.
                if ((this._address != value)) {
                    // Order matters: changing is raised while the old value is still stored,
                    // validation sees the new value before assignment, and changed follows the
                    // assignment.
                    this.RaiseDataMemberChanging("Address");
                    this.ValidateProperty("Address", value);
                    this._address = value;
                    this.RaiseDataMemberChanged("Address");
                }
            }
        }
        
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(15)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this._city;
            }
            set {
                if ((this._city != value)) {
                    this.RaiseDataMemberChanging("City");
                    this.ValidateProperty("City", value);
                    this._city = value;
                    this.RaiseDataMemberChanged("City");
                }
            }
        }
        
        /// <summary>
        /// Besides the key, this is the only required member, so null or empty fails validation; at
        /// most 40 characters.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(40)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this._companyName;
            }
            set {
                if ((this._companyName != value)) {
                    this.RaiseDataMemberChanging("CompanyName");
                    this.ValidateProperty("CompanyName", value);
                    this._companyName = value;
                    this.RaiseDataMemberChanged("CompanyName");
                }
            }
        }

        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(30)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactName {
            get {
                return this._contactName;
            }
            set {
                if ((this._contactName != value)) {
                    this.RaiseDataMemberChanging("ContactName");
                    this.ValidateProperty("ContactName", value);
                    this._contactName = value;
                    this.RaiseDataMemberChanged("ContactName");
                }
            }
        }
        
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(30)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactTitle {
            get {
                return this._contactTitle;
            }
            set {
                if ((this._contactTitle != value)) {
                    this.RaiseDataMemberChanging("ContactTitle");
                    this.ValidateProperty("ContactTitle", value);
                    this._contactTitle = value;
                    this.RaiseDataMemberChanged("ContactTitle");
                }
            }
        }

        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(15)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this._country;
            }
            set {
                if ((this._country != value)) {
                    this.RaiseDataMemberChanging("Country");
                    this.ValidateProperty("Country", value);
                    this._country = value;
                    this.RaiseDataMemberChanged("Country");
                }
            }
        }
        
        /// <summary>
        /// Entity key: required, at most 5 characters, settable as an initial value but not
        /// editable afterwards. RoundtripOriginal sends its original value back with submitted
        /// changes.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.ComponentModel.DataAnnotations.EditableAttribute(false, AllowInitialValue=true)]
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(5)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerID {
            get {
                return this._customerID;
            }
            set {
                // Unlike the other setters, no data-member changing/changed pair is raised here,
                // only PropertyChanged after validation and assignment.
                if ((this._customerID != value)) {
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaisePropertyChanged("CustomerID");
                }
            }
        }
        
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(24)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax {
            get {
                return this._fax;
            }
            set {
                if ((this._fax != value)) {
                    this.RaiseDataMemberChanging("Fax");
                    this.ValidateProperty("Fax", value);
                    this._fax = value;
                    this.RaiseDataMemberChanged("Fax");
                }
            }
        }
        
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(24)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this._phone;
            }
            set {
                if ((this._phone != value)) {
                    this.RaiseDataMemberChanging("Phone");
                    this.ValidateProperty("Phone", value);
                    this._phone = value;
                    this.RaiseDataMemberChanged("Phone");
                }
            }
        }
        
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(10)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode {
            get {
                return this._postalCode;
            }
            set {
                if ((this._postalCode != value)) {
                    this.RaiseDataMemberChanging("PostalCode");
                    this.ValidateProperty("PostalCode", value);
                    this._postalCode = value;
                    this.RaiseDataMemberChanged("PostalCode");
                }
            }
        }
        
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(15)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Region {
            get {
                return this._region;
            }
            set {
                if ((this._region != value)) {
                    this.RaiseDataMemberChanging("Region");
                    this.ValidateProperty("Region", value);
                    this._region = value;
                    this.RaiseDataMemberChanged("Region");
                }
            }
        }

        /// <summary>
        /// Computes a value from the key fields that uniquely identifies this entity instance.
        /// </summary>
        /// <returns>An object instance that uniquely identifies this entity instance.</returns>
        public override object GetIdentity() {
            // The identity is just the key string, so it is null until CustomerID is set, and two
            // instances with the same ID share an identity.
            return this._customerID;
        }
    }
    
    /// <summary>
    /// The 'NorthwindContext' DomainContext.
    /// </summary>
    public sealed class NorthwindContext : DomainContext {

        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindContext"/> class.
        /// </summary>
        public NorthwindContext() : 
                this(new WebDomainClient<INorthwindServiceContract>(new Uri("DomainDataSourceExample-Web-NorthwindService.svc", UriKind.Relative))) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindContext"/> class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">The NorthwindService service URI.</param>
        public NorthwindContext(Uri serviceUri) : 
                this(new WebDomainClient<INorthwindServiceContract>(serviceUri)) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindContext"/> class with the specified <paramref name="domainClient"/>.
        /// </summary>
        /// <param name="domainClient">The DomainClient instance to use for this DomainContext.</param>
        public NorthwindContext(DomainClient domainClient) : 
                base(domainClient) {
        }

        /// <summary>
        /// Gets the set of <see cref="Customer"/> entity instances that have been loaded into this <see cref="NorthwindContext"/> instance.
        /// </summary>
        public EntitySet<Customer> Customers {
            get {
                // The set comes from the container built in CreateEntityContainer, where Customer
                // is the only registered type.
                return base.EntityContainer.GetEntitySet<Customer>();
            }
        }

        /// <summary>
        /// Gets an EntityQuery instance that can be used to load <see cref="Customer"/> entity instances using the 'GetCustomers' query.
        /// </summary>
        /// <returns>An EntityQuery that can be loaded to retrieve <see cref="Customer"/> entity instances.</returns>
        public EntityQuery<Customer> GetCustomersQuery() {
            // Null because GetCustomers takes no parameters.
            this.ValidateMethod("GetCustomersQuery", null);
            // Arguments: service query name, no parameters, no side effects (matching the WebGet
            // on BeginGetCustomers), and composable, so callers can append filtering, sorting and
            // paging.
            return base.CreateQuery<Customer>("GetCustomers", null, false, true);
        }

        /// <summary>
        /// Creates a new EntityContainer for this DomainContext's EntitySets.
        /// </summary>
        /// <returns>A new container instance.</returns>
        protected override EntityContainer CreateEntityContainer() {
            // Called by the base DomainContext to obtain the container holding all entity sets.
            return new NorthwindContextEntityContainer();
        }

        /// <summary>
        /// Defines all methods exposed by the 'NorthwindService' DomainService.
        /// </summary>
        [global::System.ServiceModel.ServiceContractAttribute()]
        public interface INorthwindServiceContract {

            /// <summary>
            /// Begins an asynchronous invocation of operation 'GetCustomers'.
            /// </summary>
            /// <param name="callback">An optional <see cref="AsyncCallback"/> to be called when the operation is complete.</param>
            /// <param name="asyncState">An optional user-supplied state object to be passed to the <paramref name="callback"/> delegate.</param>
            /// <returns>An <see cref="IAsyncResult"/> that can be passed to <see cref="EndGetCustomers"/> to obtain the results of the operation.</returns>
            [global::System.ServiceModel.Web.WebGetAttribute()]
            [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/NorthwindService/GetCustomers", ReplyAction="http://tempuri.org/NorthwindService/GetCustomersResponse")]
            [global::System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/NorthwindService/GetCustomersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            global::System.IAsyncResult BeginGetCustomers(global::System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous invocation of operation 'GetCustomers'.
            /// </summary>
            /// <param name="result">The result returned from a prior call to <see cref="BeginGetCustomers"/></param>
            /// <returns>The results of the GetCustomers operation.</returns>
            global::System.ServiceModel.DomainServices.Client.QueryResult<Customer> EndGetCustomers(global::System.IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous invocation of operation 'SubmitChanges'.
            /// </summary>
            /// <param name="changeSet">An <see cref="IEnumerable{ChangeSetEntry}"/> with the details of the changes to submit.</param>
            /// <param name="callback">An optional <see cref="AsyncCallback"/> to be called when the operation is complete.</param>
            /// <param name="asyncState">An optional user-supplied state object to be passed to the <paramref name="callback"/> delegate.</param>
            /// <returns>An <see cref="IAsyncResult"/> that can be passed to <see cref="EndSubmitChanges"/> to obtain the results of the operation.</returns>
            [global::System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/NorthwindService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/NorthwindService/SubmitChanges", ReplyAction="http://tempuri.org/NorthwindService/SubmitChangesResponse")]
            global::System.IAsyncResult BeginSubmitChanges(global::System.Collections.Generic.IEnumerable<ChangeSetEntry> changeSet, global::System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous invocation of operation 'SubmitChanges'.
            /// </summary>
            /// <param name="result">The result returned from a prior call to <see cref="BeginSubmitChanges"/></param>
            /// <returns>The results of the SubmitChanges operation.</returns>
            global::System.Collections.Generic.IEnumerable<ChangeSetEntry> EndSubmitChanges(global::System.IAsyncResult result);
        }

        /// <summary>
        /// Registers one entity set per type this context exposes.
        /// </summary>
        internal sealed class NorthwindContextEntityContainer : EntityContainer {

            public NorthwindContextEntityContainer() {
                // All permits adding, editing and removing customers locally; those changes reach
                // the server through SubmitChanges.
                this.CreateEntitySet<Customer>(EntitySetOperations.All);
            }
        }
    }
}
