/*
 * Names the keys for values shared across the application, such as the main window, design
 * selection state, font and alignment updates, clipboard and ordering, login, repository settings
 * and the plug-in type. Every member has an explicit number, so reordering members does not change
 * any key's value.
 */
namespace ZalraRia.eForm.Base
{
    public enum AppVariableKeys
    {
        MainWindow = 0,
        SelectedControlCursor = 1,
        SelectedControlType = 2,
        AddNewTarget = 3,
        DesignSelectChange = 4,
        FormElementImages = 5,
        FormHierarchyParts = 6,
        DataAndFieldsParts = 7,
        UpdateFontFamily = 8,
        UpdateFontSize = 9,
        UpdateFontStyle = 10,
        UpdateFontColor = 11,
        ChangeRibbonPage = 12,
        UpdateHorizontalTextAlign = 13,
        UpdateVerticalTextAlign = 14,
        UpdateControlAlign = 15,
        UpdateControlOrdering = 16,
        UpdateClipboarding = 17,
        UpdatePageHAlign = 18,
        StartupFile = 19,
        UserID = 20,
        UserPwd= 21,
        UseExternalControlMgt  = 22,
        MonitoringIsDeault = 23,
        DrawingPenSetting = 24,
        CustomersOptionExist =25,
        APUrl = 26,
        FormID = 27,
        FormVersion=28,
        SingSupport =29,
        repositoryHttpRequestEncode = 30,
        repositoryHttpResposeEncode = 31,
        repositoryServerUrl = 32,
        repositoryServerIsV2 = 33,
        enablePublishDate = 34,
        IsCheckInOut = 35,
        /// <summary>
        /// Keys run from 0 to 36 with no gaps.
        /// </summary>
        ProductPlugInType =36
    }
}
