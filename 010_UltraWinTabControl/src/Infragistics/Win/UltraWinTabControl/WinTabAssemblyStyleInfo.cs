/*
 * Supplies the application-styling framework with this library's role and component definitions,
 * reading every piece of data from StyleUtils. GetRoles returns the role definitions for all
 * component types together, while GetComponents steps through the individual component-type flags
 * and has CreateComponentRoleDef build one definition for each.
 */
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinTabControl;
using System.Collections;

namespace Infragistics.Win.UltraWinTabControl
{
	public class WinTabAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region Overrides

		public override UIRoleDefinition[] GetRoles()
		{
            return StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
		}

        #region Private Methods

        /// <summary>
        /// Creates the component role definition for the specified component type.
        /// </summary>
        /// <param name="componentType"></param>
        /// <returns></returns>
        private ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            ComponentRoleDefinition def = new ComponentRoleDefinition(StyleUtils.GetComponentName(componentType), StyleUtils.GetComponentType(componentType));

            Type editorType = StyleUtils.GetComponentEditorType(componentType);

            // EditorType is set only when StyleUtils returns one, so otherwise the definition
            // keeps its default.
            if (null != editorType)
            {
                def.EditorType = editorType;
            }
         
            def.RelatedRoles = StyleUtils.GetRoleNames(componentType);

            def.CustomProperties = StyleUtils.GetCustomProperties(componentType);

            def.UsesScrollbars = StyleUtils.UseScrollbars(componentType);

            def.UsesToolTips = StyleUtils.UseToolTips(componentType);

            def.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);

            def.SharedObjects = StyleUtils.GetSharedObjects(componentType);

            return def;
        }
        #endregion // Private Methods	

		public override ComponentRoleDefinition[] GetComponents()
        {
            ArrayList list = new ArrayList();

            // Shifting left doubles i, so it takes the single-bit values 1 then 2 and stops at 4,
            // giving exactly two definitions; a new flag value above 2 needs a higher bound.
            for (int i = 1; i <= 2; i <<= 1)
            {
                list.Add(this.CreateComponentRoleDef((StyleUtils.ComponentType)i));
            }

            // Passing the element type makes ToArray build a typed array; the untyped overload
            // returns object[], and this cast would then throw.
            return (ComponentRoleDefinition[])list.ToArray(typeof(ComponentRoleDefinition));
        }
		#endregion //Overrides
	}
}
