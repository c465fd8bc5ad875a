/*
 * How a schema without an id is named: None, UseTypeName or UseAssemblyQualifiedName.
 */
namespace Newtonsoft.Json.Schema
{
    public enum UndefinedSchemaIdHandling
    {
        None,
        UseTypeName,
        UseAssemblyQualifiedName
    }
}
