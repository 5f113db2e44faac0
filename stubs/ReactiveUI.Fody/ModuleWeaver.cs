// Stand-in for the ReactiveUI.Fody weaver. For each property of a ReactiveUI IReactiveObject:
// - [Reactive] auto-property: the setter becomes
//   this.RaiseAndSetIfChanged(ref <backing field>, value, "Name");
// - [ObservableAsProperty]: the getter becomes
//   ObservableAsPropertyExtensions.HelperValue(this, "Name", <backing field>),
//   which reads the helper that ToPropertyEx stored for the property.
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;

public class ModuleWeaver : BaseModuleWeaver
{
    public override IEnumerable<string> GetAssembliesForScanning()
    {
        yield return "ReactiveUI";
        yield return "ReactiveUI.Fody.Helpers";
    }

    public override bool ShouldCleanReference => false;

    public override void Execute()
    {
        var raiseAndSet = ModuleDefinition.ImportReference(FindTypeDefinition("ReactiveUI.IReactiveObjectExtensions")
            .Methods.Single(m => m.Name == "RaiseAndSetIfChanged" && m.Parameters.Count == 4));
        var helperValue = ModuleDefinition.ImportReference(FindTypeDefinition("ReactiveUI.Fody.Helpers.ObservableAsPropertyExtensions")
            .Methods.Single(m => m.Name == "HelperValue"));

        foreach (var type in ModuleDefinition.GetTypes().Where(t => t.IsClass && t.HasProperties))
        {
            foreach (var property in type.Properties)
            {
                var reactive = HasAttribute(property, "ReactiveUI.Fody.Helpers.ReactiveAttribute");
                var oaph = HasAttribute(property, "ReactiveUI.Fody.Helpers.ObservableAsPropertyAttribute");
                if (!reactive && !oaph)
                    continue;
                if (!IsReactiveObject(type))
                {
                    WriteWarning($"{type.FullName}.{property.Name}: left as written, the class is no IReactiveObject.");
                    continue;
                }
                var field = BackingField(property);
                if (field == null)
                {
                    WriteWarning($"{type.FullName}.{property.Name}: left as written, it is no auto-property.");
                    continue;
                }
                var fieldRef = FieldOfThis(type, field);
                if (reactive && property.SetMethod != null)
                    WeaveSetter(property, type, fieldRef, raiseAndSet);
                if (oaph)
                    WeaveGetter(property, fieldRef, helperValue);
            }
        }
    }

    private void WeaveSetter(PropertyDefinition property, TypeDefinition type, FieldReference field, MethodReference raiseAndSet)
    {
        var call = new GenericInstanceMethod(raiseAndSet);
        call.GenericArguments.Add(SelfType(type));
        call.GenericArguments.Add(property.PropertyType);
        var body = property.SetMethod.Body;
        body.Instructions.Clear();
        property.SetMethod.DebugInformation.SequencePoints.Clear();
        var il = body.GetILProcessor();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldflda, field);
        il.Emit(OpCodes.Ldarg_1);
        il.Emit(OpCodes.Ldstr, property.Name);
        il.Emit(OpCodes.Call, call);
        il.Emit(OpCodes.Pop);
        il.Emit(OpCodes.Ret);
    }

    private void WeaveGetter(PropertyDefinition property, FieldReference field, MethodReference helperValue)
    {
        var call = new GenericInstanceMethod(helperValue);
        call.GenericArguments.Add(property.PropertyType);
        var body = property.GetMethod.Body;
        body.Instructions.Clear();
        property.GetMethod.DebugInformation.SequencePoints.Clear();
        var il = body.GetILProcessor();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldstr, property.Name);
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, field);
        il.Emit(OpCodes.Call, call);
        il.Emit(OpCodes.Ret);
    }

    private static bool HasAttribute(PropertyDefinition property, string fullName) =>
        property.CustomAttributes.Any(a => a.AttributeType.FullName == fullName);

    private static FieldDefinition BackingField(PropertyDefinition property) =>
        property.DeclaringType.Fields.FirstOrDefault(f => f.Name == $"<{property.Name}>k__BackingField");

    /// <summary>The declaring type as seen from its own members: Foo&lt;T&gt; for a generic class.</summary>
    private static TypeReference SelfType(TypeDefinition type)
    {
        if (!type.HasGenericParameters)
            return type;
        var self = new GenericInstanceType(type);
        foreach (var parameter in type.GenericParameters)
            self.GenericArguments.Add(parameter);
        return self;
    }

    private static FieldReference FieldOfThis(TypeDefinition type, FieldDefinition field) =>
        type.HasGenericParameters ? new FieldReference(field.Name, field.FieldType, SelfType(type)) : field;

    private static bool IsReactiveObject(TypeDefinition type)
    {
        for (var current = type; current != null; current = current.BaseType?.Resolve())
        {
            if (current.Interfaces.Any(i => i.InterfaceType.FullName == "ReactiveUI.IReactiveObject"
                || i.InterfaceType.Resolve()?.Interfaces.Any(b => b.InterfaceType.FullName == "ReactiveUI.IReactiveObject") == true))
                return true;
        }
        return false;
    }
}
