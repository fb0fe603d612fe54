/*
 * Pins ModelHandler's reflection-based helpers. Covered are: filling models from DataTable rows,
 * update SQL, key matching, property copying, building a DataTable, paging, ChangeTo, cloning and
 * JSON round trips. Model mirrors ticket columns but has a nullable FXpNo and a string FVersion so
 * their special rules can be seen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Xunit;
using ZalreNex.Utils;

namespace TGLDataSyn.Tests
{
    public class ModelHandlerTests
    {
        [Serializable]
        public class Model
        {
            public int FNo { get; set; }
            public int? FXpNo { get; set; }
            public string FVersion { get; set; }
            public double FBcfs { get; set; }
            public string FGcmc { get; set; }
        }

        [Fact]
        public void FillModelAppliesXpNoVersionAndTypeRules()
        {
            // Column types deliberately differ from property types (long to int, byte[] to string,
            // string to double) to exercise conversion.
            DataTable dt = new DataTable();
            dt.Columns.Add("FNo", typeof(long));
            dt.Columns.Add("FXpNo", typeof(int));
            dt.Columns.Add("FVersion", typeof(byte[]));
            dt.Columns.Add("FBcfs", typeof(string));
            dt.Columns.Add("FGcmc", typeof(string));
            // Row one has FXpNo 0, binary FVersion, numeric text and DBNull. Row two has FXpNo 7,
            // a null version and unparsable text.
            dt.Rows.Add(1L, 0, new byte[] { 0x00, 0xAB }, "2.5", DBNull.Value);
            dt.Rows.Add(2L, 7, null, "bad", "桥");

            List<Model> models = ModelHandler.FillModel<Model>(dt);

            Assert.Equal(1, models[0].FNo);
            // An FXpNo of 0 fills a nullable property as null, not 0.
            Assert.Null(models[0].FXpNo);
            // A binary column becomes "0x" followed by hex digits, as this assertion pins.
            Assert.Equal("0x00AB", models[0].FVersion);
            Assert.Equal(2.5, models[0].FBcfs);
            // DBNull maps to null.
            Assert.Null(models[0].FGcmc);
            Assert.Equal(7, models[1].FXpNo);
            // Unparsable text falls back to the default 0.0 instead of throwing.
            Assert.Equal(0.0, models[1].FBcfs);
            Assert.Equal("桥", ModelHandler.FillSigleModel<Model>(dt.Rows[1]).FGcmc);
            // An empty table yields null, not an empty list.
            Assert.Null(ModelHandler.FillModel<Model>(dt.Clone()));
        }

        [Fact]
        public void UpdateSqlPutsKeysInWhereAndDoublesQuotes()
        {
            var model = new Model() { FNo = 3, FXpNo = null, FBcfs = 1.5, FGcmc = "O'Neil" };
            var keys = new List<string>() { "FNo" };

            // Every non-key property goes into the set clause in declaration order. Nulls appear
            // as null, values are quoted with quotes doubled, and keys move to the where clause.
            Assert.Equal(" update tjlb set  FXpNo=null, FVersion=null, FBcfs='1.5', FGcmc='O''Neil' where FNo='3'  ;",
                ModelHandler.GetUpdateSql(model, "tjlb", keys));
            // GetUpdateSql2's fourth argument limits the set clause to the listed columns.
            Assert.Equal(" update tjlb set  FGcmc='O''Neil' where FNo='3'  ;",
                ModelHandler.GetUpdateSql2(model, "tjlb", keys, new List<string>() { "FGcmc" }));
            // With no keys, or keys naming no property, the result is null instead of SQL.
            Assert.Null(ModelHandler.GetUpdateSql(model, "tjlb", new List<string>()));
            Assert.Null(ModelHandler.GetUpdateSql(model, "tjlb", new List<string>() { "FNone" }));

            // An enum is written as its number (Desc gives '1'). A backslash is doubled and '#' is
            // kept.
            var order = new { FNo = 3, FOrder = EnumOrderExpression.Desc, FPath = @"D:\1#" };
            Assert.Equal(@" update t set  FOrder='1', FPath='D:\\1#' where FNo='3'  ;", ModelHandler.GetUpdateSql(order, "t", keys));
            // An enum key in the where clause uses the same numeric form.
            Assert.Equal(@" update t set  FPath='D:\\1#' where FOrder='1'  ;", ModelHandler.GetUpdateSql2(order, "t", new List<string>() { "FOrder" }, new List<string>() { "FPath" }));
        }

        [Fact]
        public void GetModelKeepsModelsMatchingEveryKey()
        {
            // The null entry in the list must be skipped, not matched or dereferenced.
            var models = new List<Model>() { new Model() { FNo = 1, FGcmc = "a" }, null, new Model() { FNo = 2, FGcmc = "a" } };

            // A model is kept only if every key/value pair matches; here only FNo 2 matches both.
            ModelHandler.GetModel(ref models, new Dictionary<string, object>() { { "FGcmc", "a" }, { "FNo", 2 } }, out List<Model> found);
            Assert.Equal(2, Assert.Single(found).FNo);
            // No model has a null FGcmc, and the null entry does not count, so nothing is found.
            ModelHandler.GetModel(ref models, new Dictionary<string, object>() { { "FGcmc", null } }, out found);
            Assert.Empty(found);
        }

        /// <summary>
        /// FNo is a string here and FGcmc is read-only, unlike in Model.
        /// </summary>
        public class Target
        {
            public string FNo { get; set; }
            public int FXpNo { get; set; }
            public string FGcmc { get { return "固定"; } }
            public double FBcfs { get; set; }
        }

        [Fact]
        public void EntityToEntityCopiesOnlyWritablePropertiesOfAFittingType()
        {
            var target = new Target();

            ModelHandler.EntityToEntity(new Model() { FNo = 9, FXpNo = 4, FBcfs = 2.25, FGcmc = "城东" }, target);

            // int FNo is not copied into the string property. The read-only FGcmc is skipped,
            // while int? 4 lands in the int FXpNo.
            Assert.Null(target.FNo);
            Assert.Equal(4, target.FXpNo);
            Assert.Equal(2.25, target.FBcfs);
        }

        [Fact]
        public void FillDataTableMakesOneRowPerModel()
        {
            // The null model produces no row, so three entries give two rows.
            var models = new List<Model>() { new Model() { FNo = 1, FXpNo = 5 }, null, new Model() { FNo = 2, FGcmc = "a" } };

            // The third argument names columns to leave out of the table.
            DataTable dt = ModelHandler.FillDataTable(models, "tjlb", new List<string>() { "FVersion" });

            Assert.Equal("tjlb", dt.TableName);
            Assert.False(dt.Columns.Contains("FVersion"));
            // A nullable int property becomes a plain int column.
            Assert.Equal(typeof(int), dt.Columns["FXpNo"].DataType);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(5, dt.Rows[0]["FXpNo"]);
            // A null value is stored as DBNull.
            Assert.Equal(DBNull.Value, dt.Rows[1]["FXpNo"]);
            Assert.Equal("a", dt.Rows[1]["FGcmc"]);
        }

        [Fact]
        public void PageDataAndChangeToStayInBounds()
        {
            var datas = new List<int>() { 1, 2, 3, 4, 5 };

            // Both arguments 2 give just [5], so pages count from 0: [1,2], [3,4], [5]. A page
            // past the end is empty, and zero arguments give null.
            Assert.Equal(new List<int>() { 5 }, ModelHandler.GetPageData(datas, 2, 2));
            Assert.Empty(ModelHandler.GetPageData(datas, 3, 2));
            Assert.Null(ModelHandler.GetPageData(datas, 0, 0));
            // Unparsable text becomes default(int) 0, while "12" converts into int? 12.
            Assert.Equal(0, ModelHandler.ChangeTo<int>("abc"));
            Assert.Equal(12, ModelHandler.ChangeTo<int?>((object)"12"));
        }

        [Fact]
        public void CloneAndJsonGiveEqualCopies()
        {
            var model = new Model() { FNo = 9, FXpNo = 4, FBcfs = 2.25, FGcmc = "城东" };

            // Clone returns a new instance; both copies are compared by their serialized form.
            Model clone = ModelHandler.Clone(model);
            Model copy = ModelHandler.DeserializeObject<Model>(ModelHandler.SerializeObject(model));

            Assert.NotSame(model, clone);
            foreach (Model m in new[] { clone, copy })
                Assert.Equal(ModelHandler.SerializeObject(model), ModelHandler.SerializeObject(m));
            // Malformed JSON yields null instead of an exception.
            Assert.Null(ModelHandler.DeserializeObject<Model>("{bad"));
        }
    }
}
