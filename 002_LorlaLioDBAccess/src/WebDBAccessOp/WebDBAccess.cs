namespace LorlaLio.DBAccess.WebDBAccessOp {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36366")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebDBAccessSoap", Namespace="http://www.lorlaLio.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DBNull))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataValidTimePeriod))]
    public class WebDBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback MarkOperationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOperationMsgInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenConnectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecSqlOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecSql1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecSql2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecSqlReturnCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecSqlReturnCount1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataSet1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataSet2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataSet3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataTable1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataTable2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataTable3OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForceUpdateDateSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateSet1OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateSet2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ForceUpdateDateSet1OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateSet3OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateSet4OperationCompleted;
        
        private System.Threading.SendOrPostCallback ForceUpdateDateSet2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateSet5OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForceUpdateDateTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateTable1OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateTable2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecutePorcedureOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecutePorcedureReturnCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecutePorcedure1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ExePorcedureOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExePorcedure1OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WebDBAccess() {
            this.Url = global::LorlaLio.DBAccess.Properties.Settings.Default.LorlaLio_DBAccess_WebDBAccess_WebDBAccess;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event MarkOperationCompletedEventHandler MarkOperationCompleted;
        
        /// <remarks/>
        public event GetOperationMsgInfoCompletedEventHandler GetOperationMsgInfoCompleted;
        
        /// <remarks/>
        public event OpenConnectionCompletedEventHandler OpenConnectionCompleted;
        
        /// <remarks/>
        public event ExecSqlCompletedEventHandler ExecSqlCompleted;
        
        /// <remarks/>
        public event ExecSql1CompletedEventHandler ExecSql1Completed;
        
        /// <remarks/>
        public event ExecSql2CompletedEventHandler ExecSql2Completed;
        
        /// <remarks/>
        public event ExecSqlReturnCountCompletedEventHandler ExecSqlReturnCountCompleted;
        
        /// <remarks/>
        public event ExecSqlReturnCount1CompletedEventHandler ExecSqlReturnCount1Completed;
        
        /// <remarks/>
        public event GetDataSetCompletedEventHandler GetDataSetCompleted;
        
        /// <remarks/>
        public event GetDataSet1CompletedEventHandler GetDataSet1Completed;
        
        /// <remarks/>
        public event GetDataSet2CompletedEventHandler GetDataSet2Completed;
        
        /// <remarks/>
        public event GetDataSet3CompletedEventHandler GetDataSet3Completed;
        
        /// <remarks/>
        public event GetDataTableCompletedEventHandler GetDataTableCompleted;
        
        /// <remarks/>
        public event GetDataTable1CompletedEventHandler GetDataTable1Completed;
        
        /// <remarks/>
        public event GetDataTable2CompletedEventHandler GetDataTable2Completed;
        
        /// <remarks/>
        public event GetDataTable3CompletedEventHandler GetDataTable3Completed;
        
        /// <remarks/>
        public event UpdateDateSetCompletedEventHandler UpdateDateSetCompleted;
        
        /// <remarks/>
        public event ForceUpdateDateSetCompletedEventHandler ForceUpdateDateSetCompleted;
        
        /// <remarks/>
        public event UpdateDateSet1CompletedEventHandler UpdateDateSet1Completed;
        
        /// <remarks/>
        public event UpdateDateSet2CompletedEventHandler UpdateDateSet2Completed;
        
        /// <remarks/>
        public event ForceUpdateDateSet1CompletedEventHandler ForceUpdateDateSet1Completed;
        
        /// <remarks/>
        public event UpdateDateSet3CompletedEventHandler UpdateDateSet3Completed;
        
        /// <remarks/>
        public event UpdateDateSet4CompletedEventHandler UpdateDateSet4Completed;
        
        /// <remarks/>
        public event ForceUpdateDateSet2CompletedEventHandler ForceUpdateDateSet2Completed;
        
        /// <remarks/>
        public event UpdateDateSet5CompletedEventHandler UpdateDateSet5Completed;
        
        /// <remarks/>
        public event UpdateDateTableCompletedEventHandler UpdateDateTableCompleted;
        
        /// <remarks/>
        public event ForceUpdateDateTableCompletedEventHandler ForceUpdateDateTableCompleted;
        
        /// <remarks/>
        public event UpdateDateTable1CompletedEventHandler UpdateDateTable1Completed;
        
        /// <remarks/>
        public event UpdateDateTable2CompletedEventHandler UpdateDateTable2Completed;
        
        /// <remarks/>
        public event ExecutePorcedureCompletedEventHandler ExecutePorcedureCompleted;
        
        /// <remarks/>
        public event ExecutePorcedureReturnCountCompletedEventHandler ExecutePorcedureReturnCountCompleted;
        
        /// <remarks/>
        public event ExecutePorcedure1CompletedEventHandler ExecutePorcedure1Completed;
        
        /// <remarks/>
        public event ExePorcedureCompletedEventHandler ExePorcedureCompleted;
        
        /// <remarks/>
        public event ExePorcedure1CompletedEventHandler ExePorcedure1Completed;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/MarkOperation", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkOperation(bool isMark) {
            this.Invoke("MarkOperation", new object[] {
                        isMark});
        }
        
        /// <remarks/>
        public void MarkOperationAsync(bool isMark) {
            this.MarkOperationAsync(isMark, null);
        }
        
        /// <remarks/>
        public void MarkOperationAsync(bool isMark, object userState) {
            if ((this.MarkOperationOperationCompleted == null)) {
                this.MarkOperationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkOperationOperationCompleted);
            }
            this.InvokeAsync("MarkOperation", new object[] {
                        isMark}, this.MarkOperationOperationCompleted, userState);
        }
        
        private void OnMarkOperationOperationCompleted(object arg) {
            if ((this.MarkOperationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MarkOperationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetOperationMsgInfo", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RecentOperationInfo GetOperationMsgInfo() {
            object[] _args = this.Invoke("GetOperationMsgInfo", new object[0]);
            return ((RecentOperationInfo)(_args[0]));
        }
        
        /// <remarks/>
        public void GetOperationMsgInfoAsync() {
            this.GetOperationMsgInfoAsync(null);
        }
        
        /// <remarks/>
        public void GetOperationMsgInfoAsync(object userState) {
            if ((this.GetOperationMsgInfoOperationCompleted == null)) {
                this.GetOperationMsgInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOperationMsgInfoOperationCompleted);
            }
            this.InvokeAsync("GetOperationMsgInfo", new object[0], this.GetOperationMsgInfoOperationCompleted, userState);
        }
        
        private void OnGetOperationMsgInfoOperationCompleted(object arg) {
            if ((this.GetOperationMsgInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOperationMsgInfoCompleted(this, new GetOperationMsgInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/OpenConnection", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool OpenConnection(int curDBKind, string ConnStr) {
            object[] _args = this.Invoke("OpenConnection", new object[] {
                        curDBKind,
                        ConnStr});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void OpenConnectionAsync(int curDBKind, string ConnStr) {
            this.OpenConnectionAsync(curDBKind, ConnStr, null);
        }
        
        /// <remarks/>
        public void OpenConnectionAsync(int curDBKind, string ConnStr, object userState) {
            if ((this.OpenConnectionOperationCompleted == null)) {
                this.OpenConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenConnectionOperationCompleted);
            }
            this.InvokeAsync("OpenConnection", new object[] {
                        curDBKind,
                        ConnStr}, this.OpenConnectionOperationCompleted, userState);
        }
        
        private void OnOpenConnectionOperationCompleted(object arg) {
            if ((this.OpenConnectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenConnectionCompleted(this, new OpenConnectionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecSql1", RequestElementName="ExecSql1", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecSql1Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecSql1Result")]
        public bool ExecSql(int curDBKind, string ConnStr, string StrSql) {
            object[] _args = this.Invoke("ExecSql", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ExecSqlAsync(int curDBKind, string ConnStr, string StrSql) {
            this.ExecSqlAsync(curDBKind, ConnStr, StrSql, null);
        }
        
        /// <remarks/>
        public void ExecSqlAsync(int curDBKind, string ConnStr, string StrSql, object userState) {
            if ((this.ExecSqlOperationCompleted == null)) {
                this.ExecSqlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecSqlOperationCompleted);
            }
            this.InvokeAsync("ExecSql", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql}, this.ExecSqlOperationCompleted, userState);
        }
        
        private void OnExecSqlOperationCompleted(object arg) {
            if ((this.ExecSqlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecSqlCompleted(this, new ExecSqlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="ExecSql1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecSql2", RequestElementName="ExecSql2", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecSql2Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExecSql(int curDBKind, string ConnStr, string StrSqlList, string Sep) {
            this.Invoke("ExecSql1", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSqlList,
                        Sep});
        }
        
        /// <remarks/>
        public void ExecSql1Async(int curDBKind, string ConnStr, string StrSqlList, string Sep) {
            this.ExecSql1Async(curDBKind, ConnStr, StrSqlList, Sep, null);
        }
        
        /// <remarks/>
        public void ExecSql1Async(int curDBKind, string ConnStr, string StrSqlList, string Sep, object userState) {
            if ((this.ExecSql1OperationCompleted == null)) {
                this.ExecSql1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecSql1OperationCompleted);
            }
            this.InvokeAsync("ExecSql1", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSqlList,
                        Sep}, this.ExecSql1OperationCompleted, userState);
        }
        
        private void OnExecSql1OperationCompleted(object arg) {
            if ((this.ExecSql1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecSql1Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="ExecSql2")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecSql3", RequestElementName="ExecSql3", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecSql3Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecSql3Result")]
        public bool ExecSql(int curDBKind, string ConnStr, string StrSql, object curObjec) {
            object[] _args = this.Invoke("ExecSql2", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql,
                        curObjec});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ExecSql2Async(int curDBKind, string ConnStr, string StrSql, object curObjec) {
            this.ExecSql2Async(curDBKind, ConnStr, StrSql, curObjec, null);
        }
        
        /// <remarks/>
        public void ExecSql2Async(int curDBKind, string ConnStr, string StrSql, object curObjec, object userState) {
            if ((this.ExecSql2OperationCompleted == null)) {
                this.ExecSql2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecSql2OperationCompleted);
            }
            this.InvokeAsync("ExecSql2", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql,
                        curObjec}, this.ExecSql2OperationCompleted, userState);
        }
        
        private void OnExecSql2OperationCompleted(object arg) {
            if ((this.ExecSql2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecSql2Completed(this, new ExecSql2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecSqlReturnCount1", RequestElementName="ExecSqlReturnCount1", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecSqlReturnCount1Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecSqlReturnCount1Result")]
        public int ExecSqlReturnCount(int curDBKind, string ConnStr, string StrSql) {
            object[] _args = this.Invoke("ExecSqlReturnCount", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql});
            return ((int)(_args[0]));
        }
        
        /// <remarks/>
        public void ExecSqlReturnCountAsync(int curDBKind, string ConnStr, string StrSql) {
            this.ExecSqlReturnCountAsync(curDBKind, ConnStr, StrSql, null);
        }
        
        /// <remarks/>
        public void ExecSqlReturnCountAsync(int curDBKind, string ConnStr, string StrSql, object userState) {
            if ((this.ExecSqlReturnCountOperationCompleted == null)) {
                this.ExecSqlReturnCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecSqlReturnCountOperationCompleted);
            }
            this.InvokeAsync("ExecSqlReturnCount", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql}, this.ExecSqlReturnCountOperationCompleted, userState);
        }
        
        private void OnExecSqlReturnCountOperationCompleted(object arg) {
            if ((this.ExecSqlReturnCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecSqlReturnCountCompleted(this, new ExecSqlReturnCountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="ExecSqlReturnCount1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecSqlReturnCount2", RequestElementName="ExecSqlReturnCount2", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecSqlReturnCount2Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecSqlReturnCount2Result")]
        public int ExecSqlReturnCount(int curDBKind, string ConnStr, string StrSql, object curObjec) {
            object[] _args = this.Invoke("ExecSqlReturnCount1", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql,
                        curObjec});
            return ((int)(_args[0]));
        }
        
        /// <remarks/>
        public void ExecSqlReturnCount1Async(int curDBKind, string ConnStr, string StrSql, object curObjec) {
            this.ExecSqlReturnCount1Async(curDBKind, ConnStr, StrSql, curObjec, null);
        }
        
        /// <remarks/>
        public void ExecSqlReturnCount1Async(int curDBKind, string ConnStr, string StrSql, object curObjec, object userState) {
            if ((this.ExecSqlReturnCount1OperationCompleted == null)) {
                this.ExecSqlReturnCount1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecSqlReturnCount1OperationCompleted);
            }
            this.InvokeAsync("ExecSqlReturnCount1", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSql,
                        curObjec}, this.ExecSqlReturnCount1OperationCompleted, userState);
        }
        
        private void OnExecSqlReturnCount1OperationCompleted(object arg) {
            if ((this.ExecSqlReturnCount1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecSqlReturnCount1Completed(this, new ExecSqlReturnCount1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataSet1", RequestElementName="GetDataSet1", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataSet1Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataSet1Result", DataType="base64Binary")]
        public byte[] GetDataSet(int curDBKind, string ConnStr, string sqlstr) {
            object[] _args = this.Invoke("GetDataSet", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataSetAsync(int curDBKind, string ConnStr, string sqlstr) {
            this.GetDataSetAsync(curDBKind, ConnStr, sqlstr, null);
        }
        
        /// <remarks/>
        public void GetDataSetAsync(int curDBKind, string ConnStr, string sqlstr, object userState) {
            if ((this.GetDataSetOperationCompleted == null)) {
                this.GetDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataSetOperationCompleted);
            }
            this.InvokeAsync("GetDataSet", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr}, this.GetDataSetOperationCompleted, userState);
        }
        
        private void OnGetDataSetOperationCompleted(object arg) {
            if ((this.GetDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataSetCompleted(this, new GetDataSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="GetDataSet1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataSet2", RequestElementName="GetDataSet2", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataSet2Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataSet2Result", DataType="base64Binary")]
        public byte[] GetDataSet(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey) {
            object[] _args = this.Invoke("GetDataSet1", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        AddWithKey});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataSet1Async(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey) {
            this.GetDataSet1Async(curDBKind, ConnStr, sqlstr, AddWithKey, null);
        }
        
        /// <remarks/>
        public void GetDataSet1Async(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey, object userState) {
            if ((this.GetDataSet1OperationCompleted == null)) {
                this.GetDataSet1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataSet1OperationCompleted);
            }
            this.InvokeAsync("GetDataSet1", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        AddWithKey}, this.GetDataSet1OperationCompleted, userState);
        }
        
        private void OnGetDataSet1OperationCompleted(object arg) {
            if ((this.GetDataSet1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataSet1Completed(this, new GetDataSet1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="GetDataSet2")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataSet3", RequestElementName="GetDataSet3", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataSet3Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataSet3Result", DataType="base64Binary")]
        public byte[] GetDataSet(int curDBKind, string ConnStr, string StrSqlList, string SaveTableName, string Sep) {
            object[] _args = this.Invoke("GetDataSet2", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSqlList,
                        SaveTableName,
                        Sep});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataSet2Async(int curDBKind, string ConnStr, string StrSqlList, string SaveTableName, string Sep) {
            this.GetDataSet2Async(curDBKind, ConnStr, StrSqlList, SaveTableName, Sep, null);
        }
        
        /// <remarks/>
        public void GetDataSet2Async(int curDBKind, string ConnStr, string StrSqlList, string SaveTableName, string Sep, object userState) {
            if ((this.GetDataSet2OperationCompleted == null)) {
                this.GetDataSet2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataSet2OperationCompleted);
            }
            this.InvokeAsync("GetDataSet2", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSqlList,
                        SaveTableName,
                        Sep}, this.GetDataSet2OperationCompleted, userState);
        }
        
        private void OnGetDataSet2OperationCompleted(object arg) {
            if ((this.GetDataSet2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataSet2Completed(this, new GetDataSet2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="GetDataSet3")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataSet4", RequestElementName="GetDataSet4", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataSet4Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataSet4Result", DataType="base64Binary")]
        public byte[] GetDataSet(int curDBKind, string ConnStr, string StrSqlList, string SaveTableName, string Sep, bool AddWithKey) {
            object[] _args = this.Invoke("GetDataSet3", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSqlList,
                        SaveTableName,
                        Sep,
                        AddWithKey});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataSet3Async(int curDBKind, string ConnStr, string StrSqlList, string SaveTableName, string Sep, bool AddWithKey) {
            this.GetDataSet3Async(curDBKind, ConnStr, StrSqlList, SaveTableName, Sep, AddWithKey, null);
        }
        
        /// <remarks/>
        public void GetDataSet3Async(int curDBKind, string ConnStr, string StrSqlList, string SaveTableName, string Sep, bool AddWithKey, object userState) {
            if ((this.GetDataSet3OperationCompleted == null)) {
                this.GetDataSet3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataSet3OperationCompleted);
            }
            this.InvokeAsync("GetDataSet3", new object[] {
                        curDBKind,
                        ConnStr,
                        StrSqlList,
                        SaveTableName,
                        Sep,
                        AddWithKey}, this.GetDataSet3OperationCompleted, userState);
        }
        
        private void OnGetDataSet3OperationCompleted(object arg) {
            if ((this.GetDataSet3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataSet3Completed(this, new GetDataSet3CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataTable1", RequestElementName="GetDataTable1", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataTable1Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataTable1Result", DataType="base64Binary")]
        public byte[] GetDataTable(int curDBKind, string ConnStr, string sqlstr) {
            object[] _args = this.Invoke("GetDataTable", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataTableAsync(int curDBKind, string ConnStr, string sqlstr) {
            this.GetDataTableAsync(curDBKind, ConnStr, sqlstr, null);
        }
        
        /// <remarks/>
        public void GetDataTableAsync(int curDBKind, string ConnStr, string sqlstr, object userState) {
            if ((this.GetDataTableOperationCompleted == null)) {
                this.GetDataTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataTableOperationCompleted);
            }
            this.InvokeAsync("GetDataTable", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr}, this.GetDataTableOperationCompleted, userState);
        }
        
        private void OnGetDataTableOperationCompleted(object arg) {
            if ((this.GetDataTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataTableCompleted(this, new GetDataTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="GetDataTable1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataTable2", RequestElementName="GetDataTable2", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataTable2Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataTable2Result", DataType="base64Binary")]
        public byte[] GetDataTable(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey) {
            object[] _args = this.Invoke("GetDataTable1", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        AddWithKey});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataTable1Async(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey) {
            this.GetDataTable1Async(curDBKind, ConnStr, sqlstr, AddWithKey, null);
        }
        
        /// <remarks/>
        public void GetDataTable1Async(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey, object userState) {
            if ((this.GetDataTable1OperationCompleted == null)) {
                this.GetDataTable1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataTable1OperationCompleted);
            }
            this.InvokeAsync("GetDataTable1", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        AddWithKey}, this.GetDataTable1OperationCompleted, userState);
        }
        
        private void OnGetDataTable1OperationCompleted(object arg) {
            if ((this.GetDataTable1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataTable1Completed(this, new GetDataTable1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="GetDataTable2")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataTable3", RequestElementName="GetDataTable3", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataTable3Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataTable3Result", DataType="base64Binary")]
        public byte[] GetDataTable(int curDBKind, string ConnStr, string sqlstr, int StartRecord, int MaxRecord) {
            object[] _args = this.Invoke("GetDataTable2", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        StartRecord,
                        MaxRecord});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataTable2Async(int curDBKind, string ConnStr, string sqlstr, int StartRecord, int MaxRecord) {
            this.GetDataTable2Async(curDBKind, ConnStr, sqlstr, StartRecord, MaxRecord, null);
        }
        
        /// <remarks/>
        public void GetDataTable2Async(int curDBKind, string ConnStr, string sqlstr, int StartRecord, int MaxRecord, object userState) {
            if ((this.GetDataTable2OperationCompleted == null)) {
                this.GetDataTable2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataTable2OperationCompleted);
            }
            this.InvokeAsync("GetDataTable2", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        StartRecord,
                        MaxRecord}, this.GetDataTable2OperationCompleted, userState);
        }
        
        private void OnGetDataTable2OperationCompleted(object arg) {
            if ((this.GetDataTable2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataTable2Completed(this, new GetDataTable2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="GetDataTable3")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/GetDataTable4", RequestElementName="GetDataTable4", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="GetDataTable4Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDataTable4Result", DataType="base64Binary")]
        public byte[] GetDataTable(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord) {
            object[] _args = this.Invoke("GetDataTable3", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        AddWithKey,
                        StartRecord,
                        MaxRecord});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void GetDataTable3Async(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord) {
            this.GetDataTable3Async(curDBKind, ConnStr, sqlstr, AddWithKey, StartRecord, MaxRecord, null);
        }
        
        /// <remarks/>
        public void GetDataTable3Async(int curDBKind, string ConnStr, string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord, object userState) {
            if ((this.GetDataTable3OperationCompleted == null)) {
                this.GetDataTable3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataTable3OperationCompleted);
            }
            this.InvokeAsync("GetDataTable3", new object[] {
                        curDBKind,
                        ConnStr,
                        sqlstr,
                        AddWithKey,
                        StartRecord,
                        MaxRecord}, this.GetDataTable3OperationCompleted, userState);
        }
        
        private void OnGetDataTable3OperationCompleted(object arg) {
            if ((this.GetDataTable3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataTable3Completed(this, new GetDataTable3CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateSet1", RequestElementName="UpdateDateSet1", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="UpdateDateSet1Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateDateSet1Result")]
        public bool UpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql) {
            object[] _args = this.Invoke("UpdateDateSet", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateSetAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql) {
            this.UpdateDateSetAsync(curDBKind, ConnStr, Data, StrSql, null);
        }
        
        /// <remarks/>
        public void UpdateDateSetAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql, object userState) {
            if ((this.UpdateDateSetOperationCompleted == null)) {
                this.UpdateDateSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateSetOperationCompleted);
            }
            this.InvokeAsync("UpdateDateSet", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql}, this.UpdateDateSetOperationCompleted, userState);
        }
        
        private void OnUpdateDateSetOperationCompleted(object arg) {
            if ((this.UpdateDateSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateSetCompleted(this, new UpdateDateSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ForceUpdateDateSet1", RequestElementName="ForceUpdateDateSet1", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ForceUpdateDateSet1Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ForceUpdateDateSet1Result")]
        public bool ForceUpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql) {
            object[] _args = this.Invoke("ForceUpdateDateSet", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ForceUpdateDateSetAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql) {
            this.ForceUpdateDateSetAsync(curDBKind, ConnStr, Data, StrSql, null);
        }
        
        /// <remarks/>
        public void ForceUpdateDateSetAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql, object userState) {
            if ((this.ForceUpdateDateSetOperationCompleted == null)) {
                this.ForceUpdateDateSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForceUpdateDateSetOperationCompleted);
            }
            this.InvokeAsync("ForceUpdateDateSet", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql}, this.ForceUpdateDateSetOperationCompleted, userState);
        }
        
        private void OnForceUpdateDateSetOperationCompleted(object arg) {
            if ((this.ForceUpdateDateSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForceUpdateDateSetCompleted(this, new ForceUpdateDateSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="UpdateDateSet1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateSet1a", RequestElementName="UpdateDateSet1a", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="UpdateDateSet1aResponse", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateDateSet1aResult")]
        public bool UpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, bool UserParseSqlUpdateTable) {
            object[] _args = this.Invoke("UpdateDateSet1", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        UserParseSqlUpdateTable});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateSet1Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, bool UserParseSqlUpdateTable) {
            this.UpdateDateSet1Async(curDBKind, ConnStr, Data, StrSql, UserParseSqlUpdateTable, null);
        }
        
        /// <remarks/>
        public void UpdateDateSet1Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, bool UserParseSqlUpdateTable, object userState) {
            if ((this.UpdateDateSet1OperationCompleted == null)) {
                this.UpdateDateSet1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateSet1OperationCompleted);
            }
            this.InvokeAsync("UpdateDateSet1", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        UserParseSqlUpdateTable}, this.UpdateDateSet1OperationCompleted, userState);
        }
        
        private void OnUpdateDateSet1OperationCompleted(object arg) {
            if ((this.UpdateDateSet1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateSet1Completed(this, new UpdateDateSet1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="UpdateDateSet2")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateSet2", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, int TableIndex) {
            object[] _args = this.Invoke("UpdateDateSet2", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableIndex});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateSet2Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, int TableIndex) {
            this.UpdateDateSet2Async(curDBKind, ConnStr, Data, StrSql, TableIndex, null);
        }
        
        /// <remarks/>
        public void UpdateDateSet2Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, int TableIndex, object userState) {
            if ((this.UpdateDateSet2OperationCompleted == null)) {
                this.UpdateDateSet2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateSet2OperationCompleted);
            }
            this.InvokeAsync("UpdateDateSet2", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableIndex}, this.UpdateDateSet2OperationCompleted, userState);
        }
        
        private void OnUpdateDateSet2OperationCompleted(object arg) {
            if ((this.UpdateDateSet2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateSet2Completed(this, new UpdateDateSet2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="ForceUpdateDateSet1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ForceUpdateDateSet2", RequestElementName="ForceUpdateDateSet2", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ForceUpdateDateSet2Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ForceUpdateDateSet2Result")]
        public bool ForceUpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, int TableIndex) {
            object[] _args = this.Invoke("ForceUpdateDateSet1", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableIndex});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ForceUpdateDateSet1Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, int TableIndex) {
            this.ForceUpdateDateSet1Async(curDBKind, ConnStr, Data, StrSql, TableIndex, null);
        }
        
        /// <remarks/>
        public void ForceUpdateDateSet1Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, int TableIndex, object userState) {
            if ((this.ForceUpdateDateSet1OperationCompleted == null)) {
                this.ForceUpdateDateSet1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnForceUpdateDateSet1OperationCompleted);
            }
            this.InvokeAsync("ForceUpdateDateSet1", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableIndex}, this.ForceUpdateDateSet1OperationCompleted, userState);
        }
        
        private void OnForceUpdateDateSet1OperationCompleted(object arg) {
            if ((this.ForceUpdateDateSet1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForceUpdateDateSet1Completed(this, new ForceUpdateDateSet1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="UpdateDateSet3")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateSet2a", RequestElementName="UpdateDateSet2a", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="UpdateDateSet2aResponse", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateDateSet2aResult")]
        public bool UpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, int TableIndex, bool UserParseSqlUpdateTable) {
            object[] _args = this.Invoke("UpdateDateSet3", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableIndex,
                        UserParseSqlUpdateTable});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateSet3Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, int TableIndex, bool UserParseSqlUpdateTable) {
            this.UpdateDateSet3Async(curDBKind, ConnStr, Data, StrSql, TableIndex, UserParseSqlUpdateTable, null);
        }
        
        /// <remarks/>
        public void UpdateDateSet3Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, int TableIndex, bool UserParseSqlUpdateTable, object userState) {
            if ((this.UpdateDateSet3OperationCompleted == null)) {
                this.UpdateDateSet3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateSet3OperationCompleted);
            }
            this.InvokeAsync("UpdateDateSet3", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableIndex,
                        UserParseSqlUpdateTable}, this.UpdateDateSet3OperationCompleted, userState);
        }
        
        private void OnUpdateDateSet3OperationCompleted(object arg) {
            if ((this.UpdateDateSet3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateSet3Completed(this, new UpdateDateSet3CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="UpdateDateSet4")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateSet3", RequestElementName="UpdateDateSet3", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="UpdateDateSet3Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateDateSet3Result")]
        public bool UpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, string TableName) {
            object[] _args = this.Invoke("UpdateDateSet4", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableName});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateSet4Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, string TableName) {
            this.UpdateDateSet4Async(curDBKind, ConnStr, Data, StrSql, TableName, null);
        }
        
        /// <remarks/>
        public void UpdateDateSet4Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, string TableName, object userState) {
            if ((this.UpdateDateSet4OperationCompleted == null)) {
                this.UpdateDateSet4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateSet4OperationCompleted);
            }
            this.InvokeAsync("UpdateDateSet4", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableName}, this.UpdateDateSet4OperationCompleted, userState);
        }
        
        private void OnUpdateDateSet4OperationCompleted(object arg) {
            if ((this.UpdateDateSet4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateSet4Completed(this, new UpdateDateSet4CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="ForceUpdateDateSet2")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ForceUpdateDateSet3", RequestElementName="ForceUpdateDateSet3", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ForceUpdateDateSet3Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ForceUpdateDateSet3Result")]
        public bool ForceUpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, string TableName) {
            object[] _args = this.Invoke("ForceUpdateDateSet2", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableName});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ForceUpdateDateSet2Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, string TableName) {
            this.ForceUpdateDateSet2Async(curDBKind, ConnStr, Data, StrSql, TableName, null);
        }
        
        /// <remarks/>
        public void ForceUpdateDateSet2Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, string TableName, object userState) {
            if ((this.ForceUpdateDateSet2OperationCompleted == null)) {
                this.ForceUpdateDateSet2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnForceUpdateDateSet2OperationCompleted);
            }
            this.InvokeAsync("ForceUpdateDateSet2", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableName}, this.ForceUpdateDateSet2OperationCompleted, userState);
        }
        
        private void OnForceUpdateDateSet2OperationCompleted(object arg) {
            if ((this.ForceUpdateDateSet2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForceUpdateDateSet2Completed(this, new ForceUpdateDateSet2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="UpdateDateSet5")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateSet3a", RequestElementName="UpdateDateSet3a", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="UpdateDateSet3aResponse", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateDateSet3aResult")]
        public bool UpdateDateSet(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, string TableName, bool UserParseSqlUpdateTable) {
            object[] _args = this.Invoke("UpdateDateSet5", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableName,
                        UserParseSqlUpdateTable});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateSet5Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, string TableName, bool UserParseSqlUpdateTable) {
            this.UpdateDateSet5Async(curDBKind, ConnStr, Data, StrSql, TableName, UserParseSqlUpdateTable, null);
        }
        
        /// <remarks/>
        public void UpdateDateSet5Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, string TableName, bool UserParseSqlUpdateTable, object userState) {
            if ((this.UpdateDateSet5OperationCompleted == null)) {
                this.UpdateDateSet5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateSet5OperationCompleted);
            }
            this.InvokeAsync("UpdateDateSet5", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        TableName,
                        UserParseSqlUpdateTable}, this.UpdateDateSet5OperationCompleted, userState);
        }
        
        private void OnUpdateDateSet5OperationCompleted(object arg) {
            if ((this.UpdateDateSet5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateSet5Completed(this, new UpdateDateSet5CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateTable", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateDateTable(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql) {
            object[] _args = this.Invoke("UpdateDateTable", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateTableAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql) {
            this.UpdateDateTableAsync(curDBKind, ConnStr, Data, StrSql, null);
        }
        
        /// <remarks/>
        public void UpdateDateTableAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql, object userState) {
            if ((this.UpdateDateTableOperationCompleted == null)) {
                this.UpdateDateTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTableOperationCompleted);
            }
            this.InvokeAsync("UpdateDateTable", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql}, this.UpdateDateTableOperationCompleted, userState);
        }
        
        private void OnUpdateDateTableOperationCompleted(object arg) {
            if ((this.UpdateDateTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateTableCompleted(this, new UpdateDateTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ForceUpdateDateTable", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ForceUpdateDateTable(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql) {
            object[] _args = this.Invoke("ForceUpdateDateTable", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ForceUpdateDateTableAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql) {
            this.ForceUpdateDateTableAsync(curDBKind, ConnStr, Data, StrSql, null);
        }
        
        /// <remarks/>
        public void ForceUpdateDateTableAsync(int curDBKind, string ConnStr, byte[] Data, string StrSql, object userState) {
            if ((this.ForceUpdateDateTableOperationCompleted == null)) {
                this.ForceUpdateDateTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForceUpdateDateTableOperationCompleted);
            }
            this.InvokeAsync("ForceUpdateDateTable", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql}, this.ForceUpdateDateTableOperationCompleted, userState);
        }
        
        private void OnForceUpdateDateTableOperationCompleted(object arg) {
            if ((this.ForceUpdateDateTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForceUpdateDateTableCompleted(this, new ForceUpdateDateTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="UpdateDateTable1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateTable1", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateDateTable(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, bool UserParseSqlUpdateTable) {
            object[] _args = this.Invoke("UpdateDateTable1", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        UserParseSqlUpdateTable});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateTable1Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, bool UserParseSqlUpdateTable) {
            this.UpdateDateTable1Async(curDBKind, ConnStr, Data, StrSql, UserParseSqlUpdateTable, null);
        }
        
        /// <remarks/>
        public void UpdateDateTable1Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, bool UserParseSqlUpdateTable, object userState) {
            if ((this.UpdateDateTable1OperationCompleted == null)) {
                this.UpdateDateTable1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTable1OperationCompleted);
            }
            this.InvokeAsync("UpdateDateTable1", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        UserParseSqlUpdateTable}, this.UpdateDateTable1OperationCompleted, userState);
        }
        
        private void OnUpdateDateTable1OperationCompleted(object arg) {
            if ((this.UpdateDateTable1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateTable1Completed(this, new UpdateDateTable1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="UpdateDateTable2")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/UpdateDateTable2", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateDateTable(int curDBKind, string ConnStr, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string StrSql, object m_saveWayInfo, object m_validPeriodInfo, object m_dataChangeLogInfo) {
            object[] _args = this.Invoke("UpdateDateTable2", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        m_saveWayInfo,
                        m_validPeriodInfo,
                        m_dataChangeLogInfo});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void UpdateDateTable2Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, object m_saveWayInfo, object m_validPeriodInfo, object m_dataChangeLogInfo) {
            this.UpdateDateTable2Async(curDBKind, ConnStr, Data, StrSql, m_saveWayInfo, m_validPeriodInfo, m_dataChangeLogInfo, null);
        }
        
        /// <remarks/>
        public void UpdateDateTable2Async(int curDBKind, string ConnStr, byte[] Data, string StrSql, object m_saveWayInfo, object m_validPeriodInfo, object m_dataChangeLogInfo, object userState) {
            if ((this.UpdateDateTable2OperationCompleted == null)) {
                this.UpdateDateTable2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTable2OperationCompleted);
            }
            this.InvokeAsync("UpdateDateTable2", new object[] {
                        curDBKind,
                        ConnStr,
                        Data,
                        StrSql,
                        m_saveWayInfo,
                        m_validPeriodInfo,
                        m_dataChangeLogInfo}, this.UpdateDateTable2OperationCompleted, userState);
        }
        
        private void OnUpdateDateTable2OperationCompleted(object arg) {
            if ((this.UpdateDateTable2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateTable2Completed(this, new UpdateDateTable2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecutePorcedure1", RequestElementName="ExecutePorcedure1", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecutePorcedure1Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecutePorcedure1Result")]
        public bool ExecutePorcedure(int curDBKind, string ConnStr, string procName) {
            object[] _args = this.Invoke("ExecutePorcedure", new object[] {
                        curDBKind,
                        ConnStr,
                        procName});
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ExecutePorcedureAsync(int curDBKind, string ConnStr, string procName) {
            this.ExecutePorcedureAsync(curDBKind, ConnStr, procName, null);
        }
        
        /// <remarks/>
        public void ExecutePorcedureAsync(int curDBKind, string ConnStr, string procName, object userState) {
            if ((this.ExecutePorcedureOperationCompleted == null)) {
                this.ExecutePorcedureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecutePorcedureOperationCompleted);
            }
            this.InvokeAsync("ExecutePorcedure", new object[] {
                        curDBKind,
                        ConnStr,
                        procName}, this.ExecutePorcedureOperationCompleted, userState);
        }
        
        private void OnExecutePorcedureOperationCompleted(object arg) {
            if ((this.ExecutePorcedureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecutePorcedureCompleted(this, new ExecutePorcedureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecutePorcedureReturnCount", RequestNamespace="http://www.lorlaLio.com/", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ExecutePorcedureReturnCount(int curDBKind, string ConnStr, string procName) {
            object[] _args = this.Invoke("ExecutePorcedureReturnCount", new object[] {
                        curDBKind,
                        ConnStr,
                        procName});
            return ((int)(_args[0]));
        }
        
        /// <remarks/>
        public void ExecutePorcedureReturnCountAsync(int curDBKind, string ConnStr, string procName) {
            this.ExecutePorcedureReturnCountAsync(curDBKind, ConnStr, procName, null);
        }
        
        /// <remarks/>
        public void ExecutePorcedureReturnCountAsync(int curDBKind, string ConnStr, string procName, object userState) {
            if ((this.ExecutePorcedureReturnCountOperationCompleted == null)) {
                this.ExecutePorcedureReturnCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecutePorcedureReturnCountOperationCompleted);
            }
            this.InvokeAsync("ExecutePorcedureReturnCount", new object[] {
                        curDBKind,
                        ConnStr,
                        procName}, this.ExecutePorcedureReturnCountOperationCompleted, userState);
        }
        
        private void OnExecutePorcedureReturnCountOperationCompleted(object arg) {
            if ((this.ExecutePorcedureReturnCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecutePorcedureReturnCountCompleted(this, new ExecutePorcedureReturnCountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="ExecutePorcedure1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecutePorcedure2", RequestElementName="ExecutePorcedure2", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecutePorcedure2Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecutePorcedure2Result")]
        public bool ExecutePorcedure(int curDBKind, string ConnStr, string procName, ref DBParams[] Params) {
            object[] _args = this.Invoke("ExecutePorcedure1", new object[] {
                        curDBKind,
                        ConnStr,
                        procName,
                        Params});
            Params = ((DBParams[])(_args[1]));
            return ((bool)(_args[0]));
        }
        
        /// <remarks/>
        public void ExecutePorcedure1Async(int curDBKind, string ConnStr, string procName, DBParams[] Params) {
            this.ExecutePorcedure1Async(curDBKind, ConnStr, procName, Params, null);
        }
        
        /// <remarks/>
        public void ExecutePorcedure1Async(int curDBKind, string ConnStr, string procName, DBParams[] Params, object userState) {
            if ((this.ExecutePorcedure1OperationCompleted == null)) {
                this.ExecutePorcedure1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecutePorcedure1OperationCompleted);
            }
            this.InvokeAsync("ExecutePorcedure1", new object[] {
                        curDBKind,
                        ConnStr,
                        procName,
                        Params}, this.ExecutePorcedure1OperationCompleted, userState);
        }
        
        private void OnExecutePorcedure1OperationCompleted(object arg) {
            if ((this.ExecutePorcedure1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecutePorcedure1Completed(this, new ExecutePorcedure1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecutePorcedure3", RequestElementName="ExecutePorcedure3", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecutePorcedure3Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecutePorcedure3Result", DataType="base64Binary")]
        public byte[] ExePorcedure(int curDBKind, string ConnStr, string procName) {
            object[] _args = this.Invoke("ExePorcedure", new object[] {
                        curDBKind,
                        ConnStr,
                        procName});
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void ExePorcedureAsync(int curDBKind, string ConnStr, string procName) {
            this.ExePorcedureAsync(curDBKind, ConnStr, procName, null);
        }
        
        /// <remarks/>
        public void ExePorcedureAsync(int curDBKind, string ConnStr, string procName, object userState) {
            if ((this.ExePorcedureOperationCompleted == null)) {
                this.ExePorcedureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExePorcedureOperationCompleted);
            }
            this.InvokeAsync("ExePorcedure", new object[] {
                        curDBKind,
                        ConnStr,
                        procName}, this.ExePorcedureOperationCompleted, userState);
        }
        
        private void OnExePorcedureOperationCompleted(object arg) {
            if ((this.ExePorcedureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExePorcedureCompleted(this, new ExePorcedureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="ExePorcedure1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.lorlaLio.com/ExecutePorcedure4", RequestElementName="ExecutePorcedure4", RequestNamespace="http://www.lorlaLio.com/", ResponseElementName="ExecutePorcedure4Response", ResponseNamespace="http://www.lorlaLio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecutePorcedure4Result", DataType="base64Binary")]
        public byte[] ExePorcedure(int curDBKind, string ConnStr, string procName, ref DBParams[] Params) {
            object[] _args = this.Invoke("ExePorcedure1", new object[] {
                        curDBKind,
                        ConnStr,
                        procName,
                        Params});
            Params = ((DBParams[])(_args[1]));
            return ((byte[])(_args[0]));
        }
        
        /// <remarks/>
        public void ExePorcedure1Async(int curDBKind, string ConnStr, string procName, DBParams[] Params) {
            this.ExePorcedure1Async(curDBKind, ConnStr, procName, Params, null);
        }
        
        /// <remarks/>
        public void ExePorcedure1Async(int curDBKind, string ConnStr, string procName, DBParams[] Params, object userState) {
            if ((this.ExePorcedure1OperationCompleted == null)) {
                this.ExePorcedure1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnExePorcedure1OperationCompleted);
            }
            this.InvokeAsync("ExePorcedure1", new object[] {
                        curDBKind,
                        ConnStr,
                        procName,
                        Params}, this.ExePorcedure1OperationCompleted, userState);
        }
        
        private void OnExePorcedure1OperationCompleted(object arg) {
            if ((this.ExePorcedure1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs e =
                    ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExePorcedure1Completed(this, new ExePorcedure1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
