<%@ Page Language="C#" Inherits="Elnotra.Utility.WebTest.TestProject.ElnotraSettingsTest" %>
