namespace Welvevio.DataLayerGenerator.UI.Properties {


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welvevio.DataLayerGenerator.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AdditionalDataPageHeaderDescription {
            get {
                return ResourceManager.GetString("AdditionalDataPageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string AdditionalDataPageHeaderTitle {
            get {
                return ResourceManager.GetString("AdditionalDataPageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string AmountPersistentObjectsLabel {
            get {
                return ResourceManager.GetString("AmountPersistentObjectsLabel", resourceCulture);
            }
        }
        
        internal static string AmountRelationsLabel {
            get {
                return ResourceManager.GetString("AmountRelationsLabel", resourceCulture);
            }
        }
        
        internal static string BothPropertiesNeedBeingCompiledText {
            get {
                return ResourceManager.GetString("BothPropertiesNeedBeingCompiledText", resourceCulture);
            }
        }
        
        internal static string CouldNotFetchStorageSchema {
            get {
                return ResourceManager.GetString("CouldNotFetchStorageSchema", resourceCulture);
            }
        }
        
        internal static string CouldNotLoadProjectDescription {
            get {
                return ResourceManager.GetString("CouldNotLoadProjectDescription", resourceCulture);
            }
        }
        
        internal static string CouldNotLoadSchema {
            get {
                return ResourceManager.GetString("CouldNotLoadSchema", resourceCulture);
            }
        }
        
        internal static string CouldNotSaveProjectDescription {
            get {
                return ResourceManager.GetString("CouldNotSaveProjectDescription", resourceCulture);
            }
        }
        
        internal static string DeletePersistentText {
            get {
                return ResourceManager.GetString("DeletePersistentText", resourceCulture);
            }
        }
        
        internal static string DeletePropertyText {
            get {
                return ResourceManager.GetString("DeletePropertyText", resourceCulture);
            }
        }
        
        internal static string DeleteRelationItemText {
            get {
                return ResourceManager.GetString("DeleteRelationItemText", resourceCulture);
            }
        }
        
        internal static string DeleteRelationText {
            get {
                return ResourceManager.GetString("DeleteRelationText", resourceCulture);
            }
        }
        
        internal static string DeleteTypeConversionText {
            get {
                return ResourceManager.GetString("DeleteTypeConversionText", resourceCulture);
            }
        }
        
        internal static string EditConversionTypePairDialogTitle {
            get {
                return ResourceManager.GetString("EditConversionTypePairDialogTitle", resourceCulture);
            }
        }
        
        internal static string EditIndexItemDialogTitle {
            get {
                return ResourceManager.GetString("EditIndexItemDialogTitle", resourceCulture);
            }
        }
        
        internal static string EditPersistentDialogTitle {
            get {
                return ResourceManager.GetString("EditPersistentDialogTitle", resourceCulture);
            }
        }
        
        internal static string EditPropertyDialogTitle {
            get {
                return ResourceManager.GetString("EditPropertyDialogTitle", resourceCulture);
            }
        }
        
        internal static string EditRelationDialogTitle {
            get {
                return ResourceManager.GetString("EditRelationDialogTitle", resourceCulture);
            }
        }
        
        internal static string EditRelationItemDialogTitle {
            get {
                return ResourceManager.GetString("EditRelationItemDialogTitle", resourceCulture);
            }
        }
        
        internal static string GeneratedObjectsFailedLabel {
            get {
                return ResourceManager.GetString("GeneratedObjectsFailedLabel", resourceCulture);
            }
        }
        
        internal static string GeneratedObjectsOKLabel {
            get {
                return ResourceManager.GetString("GeneratedObjectsOKLabel", resourceCulture);
            }
        }
        
        internal static string GeneratePersistentPageHeaderDescription {
            get {
                return ResourceManager.GetString("GeneratePersistentPageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string GeneratePersistentPageHeaderTitle {
            get {
                return ResourceManager.GetString("GeneratePersistentPageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string GeneratingObjectError {
            get {
                return ResourceManager.GetString("GeneratingObjectError", resourceCulture);
            }
        }
        
        internal static string GeneratingObjectInProgress {
            get {
                return ResourceManager.GetString("GeneratingObjectInProgress", resourceCulture);
            }
        }
        
        internal static string GeneratingObjectPending {
            get {
                return ResourceManager.GetString("GeneratingObjectPending", resourceCulture);
            }
        }
        
        internal static string GeneratingObjectSuccessful {
            get {
                return ResourceManager.GetString("GeneratingObjectSuccessful", resourceCulture);
            }
        }
        
        internal static string InterfacesPageHeaderDescription {
            get {
                return ResourceManager.GetString("InterfacesPageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string InterfacesPageHeaderTitle {
            get {
                return ResourceManager.GetString("InterfacesPageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string LogGeneratedObjectProblem {
            get {
                return ResourceManager.GetString("LogGeneratedObjectProblem", resourceCulture);
            }
        }
        
        internal static string LogGeneratedObjectSucessfully {
            get {
                return ResourceManager.GetString("LogGeneratedObjectSucessfully", resourceCulture);
            }
        }
        
        internal static string MissingBaseType {
            get {
                return ResourceManager.GetString("MissingBaseType", resourceCulture);
            }
        }
        
        internal static string MissingChildPersistentText {
            get {
                return ResourceManager.GetString("MissingChildPersistentText", resourceCulture);
            }
        }
        
        internal static string MissingChildPropertyText {
            get {
                return ResourceManager.GetString("MissingChildPropertyText", resourceCulture);
            }
        }
        
        internal static string MissingDatabaseAliasErrorText {
            get {
                return ResourceManager.GetString("MissingDatabaseAliasErrorText", resourceCulture);
            }
        }
        
        internal static string MissingDatabaseConnectionStringErrorText {
            get {
                return ResourceManager.GetString("MissingDatabaseConnectionStringErrorText", resourceCulture);
            }
        }
        
        internal static string MissingIndexFieldsText {
            get {
                return ResourceManager.GetString("MissingIndexFieldsText", resourceCulture);
            }
        }
        
        internal static string MissingIndexNameDescription {
            get {
                return ResourceManager.GetString("MissingIndexNameDescription", resourceCulture);
            }
        }
        
        internal static string MissingLanguage {
            get {
                return ResourceManager.GetString("MissingLanguage", resourceCulture);
            }
        }
        
        internal static string MissingNamespaceText {
            get {
                return ResourceManager.GetString("MissingNamespaceText", resourceCulture);
            }
        }
        
        internal static string MissingObjectFieldNameDescription {
            get {
                return ResourceManager.GetString("MissingObjectFieldNameDescription", resourceCulture);
            }
        }
        
        internal static string MissingOutputDirectoryText {
            get {
                return ResourceManager.GetString("MissingOutputDirectoryText", resourceCulture);
            }
        }
        
        internal static string MissingParentPersistentText {
            get {
                return ResourceManager.GetString("MissingParentPersistentText", resourceCulture);
            }
        }
        
        internal static string MissingParentPropertyText {
            get {
                return ResourceManager.GetString("MissingParentPropertyText", resourceCulture);
            }
        }
        
        internal static string MissingPersistentNameDescription {
            get {
                return ResourceManager.GetString("MissingPersistentNameDescription", resourceCulture);
            }
        }
        
        internal static string MissingPropertiesText {
            get {
                return ResourceManager.GetString("MissingPropertiesText", resourceCulture);
            }
        }
        
        internal static string MissingPropertyNameDescription {
            get {
                return ResourceManager.GetString("MissingPropertyNameDescription", resourceCulture);
            }
        }
        
        internal static string MissingRelationText {
            get {
                return ResourceManager.GetString("MissingRelationText", resourceCulture);
            }
        }
        
        internal static string MissingSelectedPluginDescription {
            get {
                return ResourceManager.GetString("MissingSelectedPluginDescription", resourceCulture);
            }
        }
        
        internal static string MissingStorageFieldNameDesription {
            get {
                return ResourceManager.GetString("MissingStorageFieldNameDesription", resourceCulture);
            }
        }
        
        internal static string MissingStorageText {
            get {
                return ResourceManager.GetString("MissingStorageText", resourceCulture);
            }
        }
        
        internal static string MissingTableNameDescription {
            get {
                return ResourceManager.GetString("MissingTableNameDescription", resourceCulture);
            }
        }
        
        internal static string MissingTargetType {
            get {
                return ResourceManager.GetString("MissingTargetType", resourceCulture);
            }
        }
        
        internal static string MissingWeakPersistentText {
            get {
                return ResourceManager.GetString("MissingWeakPersistentText", resourceCulture);
            }
        }
        
        internal static string NewConversionTypePairDialogTitle {
            get {
                return ResourceManager.GetString("NewConversionTypePairDialogTitle", resourceCulture);
            }
        }
        
        internal static string NewIndexItemDialogTitle {
            get {
                return ResourceManager.GetString("NewIndexItemDialogTitle", resourceCulture);
            }
        }
        
        internal static string NewPersistentDialogTitle {
            get {
                return ResourceManager.GetString("NewPersistentDialogTitle", resourceCulture);
            }
        }
        
        internal static string NewProject {
            get {
                return ResourceManager.GetString("NewProject", resourceCulture);
            }
        }
        
        internal static string NewPropertyDialogTitle {
            get {
                return ResourceManager.GetString("NewPropertyDialogTitle", resourceCulture);
            }
        }
        
        internal static string NewRelationDialogTitle {
            get {
                return ResourceManager.GetString("NewRelationDialogTitle", resourceCulture);
            }
        }
        
        internal static string NewRelationItemDialogTitle {
            get {
                return ResourceManager.GetString("NewRelationItemDialogTitle", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NoAboutDialogAvailableText {
            get {
                return ResourceManager.GetString("NoAboutDialogAvailableText", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string PluginInfoBarText {
            get {
                return ResourceManager.GetString("PluginInfoBarText", resourceCulture);
            }
        }
        
        internal static string ProcedureFound {
            get {
                return ResourceManager.GetString("ProcedureFound", resourceCulture);
            }
        }
        
        internal static string ProgramName {
            get {
                return ResourceManager.GetString("ProgramName", resourceCulture);
            }
        }
        
        internal static string PropertyInChildPersistent {
            get {
                return ResourceManager.GetString("PropertyInChildPersistent", resourceCulture);
            }
        }
        
        internal static string PropertyInWeakPersistent {
            get {
                return ResourceManager.GetString("PropertyInWeakPersistent", resourceCulture);
            }
        }
        
        internal static string RelationFound {
            get {
                return ResourceManager.GetString("RelationFound", resourceCulture);
            }
        }
        
        internal static string RelationInSchemaFound {
            get {
                return ResourceManager.GetString("RelationInSchemaFound", resourceCulture);
            }
        }
        
        internal static string RelationsPageHeaderDescription {
            get {
                return ResourceManager.GetString("RelationsPageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string RelationsPageHeaderTitle {
            get {
                return ResourceManager.GetString("RelationsPageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string RemoveStorageText {
            get {
                return ResourceManager.GetString("RemoveStorageText", resourceCulture);
            }
        }
        
        internal static string SaveProjectDescription {
            get {
                return ResourceManager.GetString("SaveProjectDescription", resourceCulture);
            }
        }
        
        internal static string SettingsStoreError {
            get {
                return ResourceManager.GetString("SettingsStoreError", resourceCulture);
            }
        }
        
        internal static string StorageSchemaDataPageDescription {
            get {
                return ResourceManager.GetString("StorageSchemaDataPageDescription", resourceCulture);
            }
        }
        
        internal static string StorageSchemeDataPageTitle {
            get {
                return ResourceManager.GetString("StorageSchemeDataPageTitle", resourceCulture);
            }
        }
        
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string SummaryPageHeaderDescription {
            get {
                return ResourceManager.GetString("SummaryPageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string SummaryPageHeaderTitle {
            get {
                return ResourceManager.GetString("SummaryPageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string SystemMenuAboutText {
            get {
                return ResourceManager.GetString("SystemMenuAboutText", resourceCulture);
            }
        }
        
        internal static string TableFound {
            get {
                return ResourceManager.GetString("TableFound", resourceCulture);
            }
        }
        
        internal static string TableInSchemaFound {
            get {
                return ResourceManager.GetString("TableInSchemaFound", resourceCulture);
            }
        }
        
        internal static string TablesGroupName {
            get {
                return ResourceManager.GetString("TablesGroupName", resourceCulture);
            }
        }
        
        internal static string TablesPageHeaderDescription {
            get {
                return ResourceManager.GetString("TablesPageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string TablesPageHeaderTitle {
            get {
                return ResourceManager.GetString("TablesPageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string TypeConversionPageHeaderDescription {
            get {
                return ResourceManager.GetString("TypeConversionPageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string TypeConversionPageHeaderInstructions {
            get {
                return ResourceManager.GetString("TypeConversionPageHeaderInstructions", resourceCulture);
            }
        }
        
        internal static string TypeConversionPageHeaderTitle {
            get {
                return ResourceManager.GetString("TypeConversionPageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string ViewsGroupName {
            get {
                return ResourceManager.GetString("ViewsGroupName", resourceCulture);
            }
        }
        
        internal static string WelcomePageHeaderDescription {
            get {
                return ResourceManager.GetString("WelcomePageHeaderDescription", resourceCulture);
            }
        }
        
        internal static string WelcomePageHeaderTitle {
            get {
                return ResourceManager.GetString("WelcomePageHeaderTitle", resourceCulture);
            }
        }
        
        internal static string WizardProjectFilter {
            get {
                return ResourceManager.GetString("WizardProjectFilter", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
