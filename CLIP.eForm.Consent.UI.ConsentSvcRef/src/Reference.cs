#pragma warning disable 1591

namespace CLIP.eForm.Consent.UI.ConsentSvcRef {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://tempuri.org/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CategoryForDropdownVO", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CategoryForDropdownVO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CategoryTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CategoryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CategoryNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CategoryType {
            get {
                return this.CategoryTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CategoryTypeField, value) != true)) {
                    this.CategoryTypeField = value;
                    this.RaisePropertyChanged("CategoryType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CategoryId {
            get {
                return this.CategoryIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CategoryIdField, value) != true)) {
                    this.CategoryIdField = value;
                    this.RaisePropertyChanged("CategoryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CategoryName {
            get {
                return this.CategoryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CategoryNameField, value) != true)) {
                    this.CategoryNameField = value;
                    this.RaisePropertyChanged("CategoryName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConsentVO", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ConsentVO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int ConsentMstRidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConsentNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConsentStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConsentStateDispField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HosTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PatientCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PatientNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitTypeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CosignDcIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CosignDcNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClnDeptCdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClnDeptNmField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DoctorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoomCdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OcrNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreateUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreateDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreateUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClnDateField;
        
        private int CretnoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FormGuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FormCdField;
        
        private int FormRidField;
        
        private int PrntCntField;
        
        private int OrderNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderCdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNmField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OcrTagYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FormPrintNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserDrFlagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrntOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OpDiagNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OpNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OpRsrvNoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ConsentMstRid {
            get {
                return this.ConsentMstRidField;
            }
            set {
                if ((this.ConsentMstRidField.Equals(value) != true)) {
                    this.ConsentMstRidField = value;
                    this.RaisePropertyChanged("ConsentMstRid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ConsentName {
            get {
                return this.ConsentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ConsentNameField, value) != true)) {
                    this.ConsentNameField = value;
                    this.RaisePropertyChanged("ConsentName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ConsentState {
            get {
                return this.ConsentStateField;
            }
            set {
                if ((object.ReferenceEquals(this.ConsentStateField, value) != true)) {
                    this.ConsentStateField = value;
                    this.RaisePropertyChanged("ConsentState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ConsentStateDisp {
            get {
                return this.ConsentStateDispField;
            }
            set {
                if ((object.ReferenceEquals(this.ConsentStateDispField, value) != true)) {
                    this.ConsentStateDispField = value;
                    this.RaisePropertyChanged("ConsentStateDisp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string HosType {
            get {
                return this.HosTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.HosTypeField, value) != true)) {
                    this.HosTypeField = value;
                    this.RaisePropertyChanged("HosType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PatientCode {
            get {
                return this.PatientCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PatientCodeField, value) != true)) {
                    this.PatientCodeField = value;
                    this.RaisePropertyChanged("PatientCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PatientName {
            get {
                return this.PatientNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PatientNameField, value) != true)) {
                    this.PatientNameField = value;
                    this.RaisePropertyChanged("PatientName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string VisitType {
            get {
                return this.VisitTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitTypeField, value) != true)) {
                    this.VisitTypeField = value;
                    this.RaisePropertyChanged("VisitType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string VisitTypeName {
            get {
                return this.VisitTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitTypeNameField, value) != true)) {
                    this.VisitTypeNameField = value;
                    this.RaisePropertyChanged("VisitTypeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string CosignDcId {
            get {
                return this.CosignDcIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CosignDcIdField, value) != true)) {
                    this.CosignDcIdField = value;
                    this.RaisePropertyChanged("CosignDcId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string CosignDcName {
            get {
                return this.CosignDcNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CosignDcNameField, value) != true)) {
                    this.CosignDcNameField = value;
                    this.RaisePropertyChanged("CosignDcName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string ClnDeptCd {
            get {
                return this.ClnDeptCdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClnDeptCdField, value) != true)) {
                    this.ClnDeptCdField = value;
                    this.RaisePropertyChanged("ClnDeptCd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string ClnDeptNm {
            get {
                return this.ClnDeptNmField;
            }
            set {
                if ((object.ReferenceEquals(this.ClnDeptNmField, value) != true)) {
                    this.ClnDeptNmField = value;
                    this.RaisePropertyChanged("ClnDeptNm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string Doctor {
            get {
                return this.DoctorField;
            }
            set {
                if ((object.ReferenceEquals(this.DoctorField, value) != true)) {
                    this.DoctorField = value;
                    this.RaisePropertyChanged("Doctor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string Ward {
            get {
                return this.WardField;
            }
            set {
                if ((object.ReferenceEquals(this.WardField, value) != true)) {
                    this.WardField = value;
                    this.RaisePropertyChanged("Ward");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string RoomCd {
            get {
                return this.RoomCdField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomCdField, value) != true)) {
                    this.RoomCdField = value;
                    this.RaisePropertyChanged("RoomCd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string OcrNumber {
            get {
                return this.OcrNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.OcrNumberField, value) != true)) {
                    this.OcrNumberField = value;
                    this.RaisePropertyChanged("OcrNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string CreateUserId {
            get {
                return this.CreateUserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CreateUserIdField, value) != true)) {
                    this.CreateUserIdField = value;
                    this.RaisePropertyChanged("CreateUserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string CreateDateTime {
            get {
                return this.CreateDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CreateDateTimeField, value) != true)) {
                    this.CreateDateTimeField = value;
                    this.RaisePropertyChanged("CreateDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string CreateUserName {
            get {
                return this.CreateUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CreateUserNameField, value) != true)) {
                    this.CreateUserNameField = value;
                    this.RaisePropertyChanged("CreateUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string ClnDate {
            get {
                return this.ClnDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ClnDateField, value) != true)) {
                    this.ClnDateField = value;
                    this.RaisePropertyChanged("ClnDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public int Cretno {
            get {
                return this.CretnoField;
            }
            set {
                if ((this.CretnoField.Equals(value) != true)) {
                    this.CretnoField = value;
                    this.RaisePropertyChanged("Cretno");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string FormGuid {
            get {
                return this.FormGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.FormGuidField, value) != true)) {
                    this.FormGuidField = value;
                    this.RaisePropertyChanged("FormGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string FormCd {
            get {
                return this.FormCdField;
            }
            set {
                if ((object.ReferenceEquals(this.FormCdField, value) != true)) {
                    this.FormCdField = value;
                    this.RaisePropertyChanged("FormCd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public int FormRid {
            get {
                return this.FormRidField;
            }
            set {
                if ((this.FormRidField.Equals(value) != true)) {
                    this.FormRidField = value;
                    this.RaisePropertyChanged("FormRid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public int PrntCnt {
            get {
                return this.PrntCntField;
            }
            set {
                if ((this.PrntCntField.Equals(value) != true)) {
                    this.PrntCntField = value;
                    this.RaisePropertyChanged("PrntCnt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public int OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                if ((this.OrderNoField.Equals(value) != true)) {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string OrderCd {
            get {
                return this.OrderCdField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderCdField, value) != true)) {
                    this.OrderCdField = value;
                    this.RaisePropertyChanged("OrderCd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string OrderNm {
            get {
                return this.OrderNmField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNmField, value) != true)) {
                    this.OrderNmField = value;
                    this.RaisePropertyChanged("OrderNm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string OcrTagYN {
            get {
                return this.OcrTagYNField;
            }
            set {
                if ((object.ReferenceEquals(this.OcrTagYNField, value) != true)) {
                    this.OcrTagYNField = value;
                    this.RaisePropertyChanged("OcrTagYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string FormPrintName {
            get {
                return this.FormPrintNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FormPrintNameField, value) != true)) {
                    this.FormPrintNameField = value;
                    this.RaisePropertyChanged("FormPrintName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string UserDrFlag {
            get {
                return this.UserDrFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.UserDrFlagField, value) != true)) {
                    this.UserDrFlagField = value;
                    this.RaisePropertyChanged("UserDrFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string PrntOnly {
            get {
                return this.PrntOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.PrntOnlyField, value) != true)) {
                    this.PrntOnlyField = value;
                    this.RaisePropertyChanged("PrntOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string OpDiagName {
            get {
                return this.OpDiagNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OpDiagNameField, value) != true)) {
                    this.OpDiagNameField = value;
                    this.RaisePropertyChanged("OpDiagName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string OpName {
            get {
                return this.OpNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OpNameField, value) != true)) {
                    this.OpNameField = value;
                    this.RaisePropertyChanged("OpName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string OpRsrvNo {
            get {
                return this.OpRsrvNoField;
            }
            set {
                if ((object.ReferenceEquals(this.OpRsrvNoField, value) != true)) {
                    this.OpRsrvNoField = value;
                    this.RaisePropertyChanged("OpRsrvNo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
