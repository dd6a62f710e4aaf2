// Stand-in for SQL Server: a small Entity Framework 6 provider that writes SQL from EF's command trees
// and runs it on a SQLite file through Mono.Data.Sqlite. It covers only what this application's jobs use.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
namespace mypharmacy
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Fixed token here, whereas SQL Server's provider derives its token from the version
            // of the server it connects to.
            return "sqlite";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateCommand();
            var constants = new List<object>();
            command.CommandText = new SqlWriter { Constants = constants }.Write(commandTree);
            foreach (var p in commandTree.Parameters)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = p.Key;
                command.Parameters.Add(parameter);
            }
            for (int i = 0; i < constants.Count; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "c" + i;
                parameter.Value = constants[i];
                command.Parameters.Add(parameter);
            }
            return CreateCommandDefinition(command);
        }
    }

    class SqliteManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// Declares only the integer and nvarchar store types, where SQL Server's manifest declares
        /// many, such as decimal, datetime and bit.
        /// </summary>
        const string Xml = "<ProviderManifest Namespace=\"SQLite\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + "<Type Name=\"integer\" PrimitiveTypeKind=\"Int32\"/><Type Name=\"nvarchar\" PrimitiveTypeKind=\"String\"><FacetDescriptions>"
            + "<MaxLength Minimum=\"1\" Maximum=\"2147483647\" DefaultValue=\"2147483647\" Constant=\"false\"/><Unicode DefaultValue=\"true\" Constant=\"true\"/>"
            + "<FixedLength DefaultValue=\"false\" Constant=\"true\"/></FacetDescriptions></Type></Types></ProviderManifest>";

        public SqliteManifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            var type = PrimitiveType.GetEdmPrimitiveType(kind);
            return kind == PrimitiveTypeKind.String ? TypeUsage.CreateStringTypeUsage(type, true, false) : TypeUsage.CreateDefaultTypeUsage(type);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            // Every non-string EDM type gets integer as its store type, so decimal, DateTime or
            // Boolean properties become integer, unlike SQL Server's provider, which gives each
            // its own store type.
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[kind == PrimitiveTypeKind.String ? "nvarchar" : "integer"]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Returns null for every information type, whereas SQL Server's manifest supplies
            // store schema definition and mapping XML.
            return null;
        }
    }

    class SqlWriter
    {
        public List<object> Constants;

        public string Write(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree query) return Sql(query.Query);
            if (tree is DbInsertCommandTree insert)
            {
                var table = Table(insert.Target.Expression);
                var sql = "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Select(c => Sql(((DbSetClause)c).Property)))
                    + ") VALUES (" + string.Join(", ", insert.SetClauses.Select(c => Sql(((DbSetClause)c).Value))) + ")";
                return insert.Returning == null ? sql : sql + "; SELECT " + Columns(insert.Returning) + " FROM " + table + " WHERE rowid = last_insert_rowid()";
            }
            if (tree is DbUpdateCommandTree update)
                return "UPDATE " + Table(update.Target.Expression) + " SET " + string.Join(", ", update.SetClauses.Select(c => Sql(((DbSetClause)c).Property) + " = " + Sql(((DbSetClause)c).Value)))
                    + " WHERE " + Sql(update.Predicate);
            var delete = (DbDeleteCommandTree)tree;
            return "DELETE FROM " + Table(delete.Target.Expression) + " WHERE " + Sql(delete.Predicate);
        }

        static string Table(DbExpression scan)
        {
            var set = ((DbScanExpression)scan).Target;
            return "[" + (set.Table ?? set.Name) + "]";
        }

        string Columns(DbExpression projection)
        {
            var row = (RowType)projection.ResultType.EdmType;
            return string.Join(", ", ((DbNewInstanceExpression)projection).Arguments.Select((a, i) => Sql(a) + " AS [" + row.Properties[i].Name + "]"));
        }

        // Each relational node becomes a SELECT over a single source, so a column needs no alias in front of it.
        string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression _: return "SELECT * FROM " + Table(e);
                case DbProjectExpression project: return "SELECT " + Columns(project.Projection) + " FROM (" + Sql(project.Input.Expression) + ")";
                case DbFilterExpression filter: return "SELECT * FROM (" + Sql(filter.Input.Expression) + ") WHERE " + Sql(filter.Predicate);
                case DbLimitExpression limit: return "SELECT * FROM (" + Sql(limit.Argument) + ") LIMIT " + Sql(limit.Limit);
                case DbPropertyExpression property: return "[" + property.Property.Name + "]";
                case DbParameterReferenceExpression parameter: return "@" + parameter.ParameterName;
                case DbConstantExpression constant: Constants.Add(constant.Value); return "@c" + (Constants.Count - 1);
                case DbNullExpression _: return "NULL";
                case DbNotExpression not: return "(NOT " + Sql(not.Argument) + ")";
                case DbIsNullExpression isNull: return "(" + Sql(isNull.Argument) + " IS NULL)";
                case DbComparisonExpression equals when e.ExpressionKind == DbExpressionKind.Equals: return Binary(equals, "=");
                case DbAndExpression both: return Binary(both, "AND");
                case DbOrExpression either: return Binary(either, "OR");
            }
            // Any other expression, such as joins, sorting or comparisons other than equality,
            // throws here; SQL Server's generator handles these.
            throw new System.NotSupportedException(e.ExpressionKind.ToString());
        }

        string Binary(DbBinaryExpression e, string op)
        {
            return "(" + Sql(e.Left) + " " + op + " " + Sql(e.Right) + ")";
        }
    }
}
