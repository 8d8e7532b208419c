// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    // The message box values, numbered as the Windows message box numbers them.

    public enum VsMsgBoxType
    {
        Ok = 0,
        OkOnly = Ok,
        vsMsgBoxOk = Ok,
        vsMsgButtonOK = Ok,
        vsMsgOKCancel = 1,
        YesNo = 4,
        Yes_No = YesNo,
        MB_YESNO = YesNo,
        MsgBoxTypeYesNo = YesNo,
        vbYesNo = YesNo,
        vsMsgBOx_YesNo = YesNo,
        vsMsgBoxYesNo = YesNo,
        vsMsgButtonYesNo = YesNo
    }

    public enum VsMsgBoxIcon
    {
        Error = 16,
        vsIconCritical = Error,
        vsMsgIconError = Error,
        Question = 32,
        QuestionMark = Question,
        MB_ICONQUESTION = Question,
        MsgBoxIconQuestion = Question,
        vbQuestion = Question,
        vsMsgBoxIconQuestion = Question,
        vsMsgBoxQuestion = Question,
        vsMsgICon_Question = Question,
        vsMsgIconQuestion = Question,
        vsMsgQuestion = Question,
        vsMsgBoxIconExclamation = 48,
        vsMsgBoxIcExclamation = vsMsgBoxIconExclamation,
        Information = 64,
        vsIconInformation = Information,
        vsMsgBoxIconInformation = Information
    }

    public enum VsMsgBoxDefaultButton
    {
        Button1 = 0
    }

    public enum VsMsgBoxResult
    {
        vsMsgOk = 1,
        Yes = 6,
        MB_YES = Yes,
        MsgBoxResultYes = Yes,
        vsMsgBoxResultYes = Yes,
        vsMsgResultYes = Yes,
        No = 7,
        vbNo = No,
        vsMsgBoxResultNo = No,
        VsMsgBoxResultNo = No,
        vsMsgRES_No = No
    }
}
