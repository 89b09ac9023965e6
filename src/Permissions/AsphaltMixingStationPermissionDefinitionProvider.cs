/*
 * Defines the module's permission group and tree in Define. PostDefine then attaches a
 * feature-based state checker to every permission in that group. ABP runs Define on all providers
 * before any PostDefine, so the group and its permissions already exist when the checker is
 * attached. When the EnableModule feature is off, each permission in the group reports as
 * disabled.
 */
using Zalvotia.Ics.AsphaltMixingStation.Features;
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.AsphaltMixingStation.Permissions
{
    public class AsphaltMixingStationPermissionDefinitionProvider : PermissionDefinitionProvider
    {
        public override void PostDefine(IPermissionDefinitionContext context)
        {
            //用于为已创建好的权限添加根据功能的状态是否启用的状态检测器
            var checker = new AsphaltMixingStationEnableSimpleStateChecker(AsphaltMixingStationFeatures.EnableModule);
            // GetGroup expects the group added in Define; ABP throws if no group has this name.
            var myGroup = context.GetGroup(AsphaltMixingStationPermissions.GroupName);
            // Flattens the tree, so child permissions such as Create, Update and ViewGJ also get
            // the checker, not only the top-level entries.
            var permissions = myGroup.GetPermissionsWithChildren();
            foreach (var permission in permissions)
            {
                // One checker instance is shared by all permissions; it holds only the feature
                // name, so sharing is harmless.
                permission.StateCheckers.Add(checker);
            }
        }

        public override void Define(IPermissionDefinitionContext context)
        {
            var myGroup = context.AddGroup(AsphaltMixingStationPermissions.GroupName, L("Permission:AsphaltMixingStation"));

            myGroup.AddPermission(AsphaltMixingStationPermissions.Home.Default, L("Permission:Home"));
            // Client permission with four children; a child is granted on its own but nests under
            // this parent in the permission tree.
            var clientPermission = myGroup.AddPermission(AsphaltMixingStationPermissions.AsphaltMixingStationClient.Default, L("Permission:AsphaltMixingStationClient"));
            clientPermission.AddChild(AsphaltMixingStationPermissions.AsphaltMixingStationClient.Create, L("Permission:Create"));
            clientPermission.AddChild(AsphaltMixingStationPermissions.AsphaltMixingStationClient.Update, L("Permission:Update"));
            clientPermission.AddChild(AsphaltMixingStationPermissions.AsphaltMixingStationClient.Delete, L("Permission:Delete"));
            clientPermission.AddChild(AsphaltMixingStationPermissions.AsphaltMixingStationClient.Recipe, L("Permission:AsphaltMixingStationClientRecipe"));
            myGroup.AddPermission(AsphaltMixingStationPermissions.AsphaltMixingStationRecord.Default, L("Permission:AsphaltMixingStationRecord"));
            // The three View children sit under the alarm record permission in the tree. Their
            // names are built from GroupName, though, so ViewGJ is "AsphaltMixingStation.ViewGJ".
            var alarmRecordPermission = myGroup.AddPermission(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.Default, L("Permission:AsphaltMixingStationAlarmRecord"));
            alarmRecordPermission.AddChild(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewCJ, L("Permission:AsphaltMixingStationAlarmRecordViewCJ"));
            alarmRecordPermission.AddChild(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewZJ, L("Permission:AsphaltMixingStationAlarmRecordViewZJ"));
            alarmRecordPermission.AddChild(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewGJ, L("Permission:AsphaltMixingStationAlarmRecordViewGJ"));
            // Only DetailReport is registered for reports; its parent name stays private in the
            // permissions class.
            myGroup.AddPermission(AsphaltMixingStationPermissions.AsphaltMixingStationReport.DetailReport, L("Permission:AsphaltMixingStationDetailReport"));
        }
        private static LocalizableString L(string name)
        {
            return LocalizableString.Create<AsphaltMixingStationResource>(name);
        }

    }
}
