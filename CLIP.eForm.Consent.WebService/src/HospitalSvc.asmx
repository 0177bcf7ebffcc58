<%@ WebService Language="C#" CodeBehind="HospitalSvc.asmx.cs" Class="CLIP.eForm.Consent.WebService.HospitalSvc" %>
