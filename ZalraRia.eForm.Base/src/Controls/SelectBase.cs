/*
 * Base for selection-style entry controls whose state is one string value, with comma-separated
 * entries matched against child check boxes or radio buttons. Assigning Value is the central step.
 * It records the change, pushes the value to the repeat section, runs condition-based and
 * script-based updates, clears the required-input error and notifies monitoring. SetValueFromField
 * is the route for bound and script values, and it sets flags that change what the Value setter
 * runs. CheckRequired judges required input, and DrawRequiredErrorArea paints the error overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraRia.eForm.Base.Document;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace ZalraRia.eForm.Base.Controls {
    public abstract class SelectBase : EntryBase, IParameterField, IContainsValue, ITransformField, IRequiredInput, IDataField, IScriptField {
        private bool _requiredInput;
        /// <summary>
        /// Null until first assigned; while it is null, the Value setter records no change for the
        /// first assignment.
        /// </summary>
        protected string _value;

        /// <summary>
        /// eForm Viewer에서 사용자 입력에 의해 Value 프로퍼티가 변경되는 경우 전역 파라미터의 값을 동기화 여부
        /// 다른 폼에서 사용되는 동일한 전역변수의 값에 항목의 값을 설정하고자 하는 경우 사용됨.
        /// </summary>
        private bool _globalParameterValueSync;
        private string _transformField = string.Empty;
        private string _scriptField = string.Empty;
        
        public SelectBase() {
        }

        /// <summary>
        /// Hidden or disabled controls always pass. Otherwise a null or empty Value fails;
        /// RequiredInput is not read here.
        /// </summary>
        public virtual bool CheckRequired() {
            if ( !Visible || !Enable )
                return true;

            if ( String.IsNullOrEmpty( Value ) )
                return false;
            return true;
        }

        [Category( "Behavior" ), AttributeName( "required-input" ), DynamicPropertyTarget( DynamicPropertyTargetMode.Both ), Browsable( true ), DisplayName( "필수 입력" )]
        public virtual bool RequiredInput {
            get { return this._requiredInput; }
            set {
                this._requiredInput = value;
                // Turning the requirement off also clears RequiredError; turning it on leaves
                // RequiredError as it was.
                if ( !this._requiredInput ) {
                    this.RequiredError = this._requiredInput;
                }
            }
        }

        [Category( "Behavior" ), AttributeName( "required-error-message" ), DynamicPropertyTarget( DynamicPropertyTargetMode.Both ), Browsable( true ), DisplayName( "필수 입력 오류 문자열" )]
        public string RequiredErrorMessage { get; set; }

        [Category( "Data" ), AttributeName( "parameter-field" ), DynamicPropertyTarget( DynamicPropertyTargetMode.None ), DisplayName( "파라미터 필드" )]
        [Editor( typeof( ChangeFieldValueEditor ), typeof( UITypeEditor ) )]
        [TypeConverter( typeof( ChangeFieldValueConverter ) )]
        public string ParameterField { get; set; }

        [Category( "Data" ), AttributeName( "transform-field" ), DynamicPropertyTarget( DynamicPropertyTargetMode.None ), DisplayName( "변형 필드" )]
        [Editor( typeof( ChangeFieldValueEditor ), typeof( UITypeEditor ) )]
        [TypeConverter( typeof( ChangeFieldValueConverter ) )]
        public string TransformField {
            get { return this._transformField; }
            set { this._transformField = value; }
        }


        [Category( "Data" ), AttributeName( "script-field" ), DynamicPropertyTarget( DynamicPropertyTargetMode.None ), DisplayName( "스크립트 필드" )]
        [Editor( typeof( ChangeFieldValueEditor ), typeof( UITypeEditor ) )]
        [TypeConverter( typeof( ChangeFieldValueConverter ) )]
        public string ScriptField {
            get { return this._scriptField; }
            set { this._scriptField = value; }
        }

        [Category( "Data" ), AttributeName( "data-field" ), DynamicPropertyTarget( DynamicPropertyTargetMode.None ), DisplayName( "데이터 필드" ), Browsable( true )]
        [Editor( typeof( ChangeFieldValueEditor ), typeof( UITypeEditor ) )]
        [TypeConverter( typeof( ChangeFieldValueConverter ) )]
        public string DataField { get; set; }

        [Category( "Behavior" ), AttributeName( "is-save-data" ), DynamicPropertyTarget( DynamicPropertyTargetMode.Both ), DisplayName( "저장" )]
        public bool IsSaveData { get; set; }

        [Category( "Data" ), AttributeName( "value" ), DynamicPropertyTarget( DynamicPropertyTargetMode.Both ), Browsable( false ), ReadOnly(true), DisplayName( "값" )]
        public virtual string Value {
            get { return this._value; }
            set {
                // A change is recorded only when a previous value exists and differs. The first
                // assignment from null and a repeat of the same value are not recorded, but
                // setting null over a value is.
                if ( this._value != null && !this._value.Equals( value ) ) {
                    if ( CheckViewerInitialized() ) {
                        ChangedControls.Add( this, "value", value );
                    }
                }

                string oldValue = this._value; //oldValue 넣어 주어야 이 조건 체크가 제대로 작동함
                this._value = value;

                // A null value is not pushed to the repeat section.
                if ( value != null && CheckViewerInitialized() && ContainsInRepeatSection() ) {
                    this.SetControlValueAllRepeateSection( this._value );
                }

                if ( CheckViewerInitialized() ) {
                    // Condition-driven changes run only at view time, only on a real change, and
                    // not while properties are being set dynamically.
                    if ( !IsDesignMode && oldValue != value && ChangeControlsValueByCondition != string.Empty && !IsDynamicChangePropertiesSettingMode ) {
                        DoChangeControlsValueByCondition( ChangeControlsValueByCondition, DocumentFunction.None );
                    }

                    // Any non-empty value at view time clears the required error here and, through
                    // the string "false", in the repeat section; this setter never raises the
                    // error.
                    if ( !string.IsNullOrEmpty( _value ) && !IsDesignMode ) {
                        this.RequiredError = false;

                        if ( this.ContainsInRepeatSection() ) {
                            this.SetControlPropertyAllRepeateSection( "RequiredError", "false" );
                        }
                    }
                }

                // Script-driven updates are skipped when the value comes from script field mapping
                // or from SetValueFromField with isScriptField, which sets IsSetDataFieldValue
                // beforehand. Unlike the condition step, this one does not depend on
                // CheckViewerInitialized.
                if ( !IsDesignMode && oldValue != value && !IsScriptFieldMappingValueMode && !IsSetDataFieldValue ) {
                    DoChangeControlsValueByScript();
                }

                // Monitoring is notified on every assignment, including one that leaves the value
                // unchanged.
                GlobalEvent.FireOnUpdateMonitoring();
            }
        }

        [Browsable( false )]
        public bool RequiredError { get; set; }

        /// <summary>
        /// 필드 바인딩 시 속성의 값 설정 메소드
        /// </summary>
        /// <param name="fieldValue">필드 값</param>
        /// <param name="isBindField">필드 바인딩에 의해 값이 설정되는 지의 여부</param>
        /// <param name="isScriptField">스크립트 필드로 값 설정되는 지의 여부</param>
        public virtual void SetValueFromField( string fieldValue, bool isBindField = true, bool isScriptField = false ) {
            // 디자인 모드에서는 fieldValue를 입력하지 않는다.
            if ( this.GetHostControl() is PageDesign )
                return;

            // A bound value does not overwrite a protected user entry; callers passing isBindField
            // false bypass this check.
            if ( isBindField && IsProtectingUserEntryValue )
                return;

            // Setting the flag before the assignment makes the Value setter skip
            // DoChangeControlsValueByScript for this value.
            if ( isScriptField ) {
                this.IsSetDataFieldValue = true;
            }
            this.Value = fieldValue;

            // After the value is stored, the containing form re-applies its script field mapping
            // for this control; without a form this step is skipped.
            if ( isScriptField ) {
                FormElement curForm = GetForm( this );
                if ( curForm != null ) {
                    curForm.InitializeScriptFieldMappingToControlValue( this );
                }
            }
        }

        public void DrawRequiredErrorArea( MillimeterGraphics g ) {
            if ( !Visible || !Enable )
                return;

            // By default the outline is solid red and the fill is red at alpha 160. When the host
            // is a PageViewBase, the colours of its original page view replace these.
            Color borderColor = Color.Red;
            Color fillColor = Color.FromArgb( 160, 255, 0, 0 );

            PageViewBase pageView = GetHostControl() as PageViewBase;
            if ( pageView != null ) {
                pageView = pageView.GetOriginalPageView();
                borderColor = pageView.RequiredErrorBoderColor;
                fillColor = pageView.RequiredErrorFillColor;
            }

            // BorderWidth is in points and is converted to pixels for the pen; the translucent
            // fill is then drawn over the same rectangle at the control's absolute location.
            using ( Pen g_P = new Pen( borderColor ) ) {
                g_P.Width = Unit.Pt2Pixel( this.BorderWidth );
                g.DrawRectangle( g_P, new Rectangle( this.AbsoluteLocation, this.Size ) );
            }

            using ( SolidBrush g_Brush = new SolidBrush( fillColor ) ) {
                g.FillRectangle( g_Brush, new Rectangle( this.AbsoluteLocation, this.Size ) );
            }
        }

        /// <summary>
        /// Maps the comma-separated Value onto child selection: with Value "A,C" and children A, B
        /// and C, A and C are selected and B is cleared. Matching is exact with no trimming, so "A,
        /// C" would not match C. An empty Value returns before any child is touched.
        /// </summary>
        private void UpdateSelectValue() {
            if ( string.IsNullOrEmpty( this.Value ) ) {
                return;
            }

            List<string> values = new List<string>();
            foreach ( string checkedValue in this.Value.Split( ',' ) ) {
                values.Add( checkedValue );
            }

            // The foreach casts each ControlList entry to CheckBox or RadioButton, so every entry
            // must be of that type or the cast throws InvalidCastException.
            if ( this is CheckSelect ) {
                foreach ( CheckBox cb in ControlList ) {
                    if ( values.Contains( cb.Value ) ) {
                        cb.Selected = true;
                    }
                    else {
                        cb.Selected = false;
                    }
                }
            }
            else if ( this is RadioSelect ) {
                foreach ( RadioButton rdo in ControlList ) {
                    if ( values.Contains( rdo.Value ) ) {
                        rdo.Selected = true;
                    }
                    else {
                        rdo.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Overridden only to attach serialization and browsing attributes; both accessors pass
        /// straight to the base.
        /// </summary>
        [Browsable( false ), AttributeName( "is-protecting-user-entry-value" ), DynamicPropertyTarget( DynamicPropertyTargetMode.None )]
        public override bool IsProtectingUserEntryValue {
            get {
                return base.IsProtectingUserEntryValue;
            }
            set {
                base.IsProtectingUserEntryValue = value;
            }
        }

        [Category( "Behavior" ), DisplayName( "전역 파라미터 값 동기 처리" ), AttributeName( "global-parameter-value-sync" ), DynamicPropertyTarget( DynamicPropertyTargetMode.Both )]
        public bool GlobalParameterValueSync {
            get { return this._globalParameterValueSync; }
            set { this._globalParameterValueSync = value; }
        }
    }
    
}
