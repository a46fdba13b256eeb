/*
 * Works out the discount for one product, customer, price level and date from promotion tables in
 * the local SQL CE database. The constructor creates these tables when they are missing. GetRabat
 * first checks group promotions that name no particular products or customers, going from the most
 * exact group match to the most general. It stops at the first level that has any matching row. It
 * then checks promotions linked to a specific product and/or customer, and the largest discount
 * found overall is returned.
 */
using System;
using System.Data.SqlServerCe;
namespace SubiektGTMobile.localDB
{
    public class PromocjaLocal
    {
        private DataBase db;

        public PromocjaLocal(DataBase db)
        {
            this.db = db;
            createAllTables();
        }

        /// <summary>
        /// Returns 0 when no promotion matches. A promotion applies only when it is active and
        /// pc_Od &lt;= data &lt;= pc_Do, with both ends included.
        /// </summary>
        public Decimal GetRabat(Int32 twId, Int32 khId, Int32 twGrupa, Int32 khGrupa, Int32 poziomCeny, DateTime data)
        {
            Decimal rabat = 0;
            // sprawdzenie bez definiowania towaru i kontrahenta
            Object lokRabat = db.RunSqlQueryScalar("SELECT MAX(pc_rabat) FROM dok_promocja WHERE pc_TwGrId = @TwGrId AND pc_KhGrId = @KhGrId "
                + "AND pc_CenyPoziom = @CenyPoziom AND pc_NieAktywna = 0 AND pc_Od<=@data1 " 
                + " AND @data2<=pc_Do AND pc_WyborTw = 0 AND pc_WyborKh = 0",
                new Parameter("@TwGrId",twGrupa), new Parameter("@KhGrId",khGrupa),
                new Parameter("@CenyPoziom",poziomCeny),new Parameter("@data1",data),
                new Parameter("@data2",data));
            // MAX over no rows yields DBNull. The first level with a matching group rule wins
            // and the more general ones are then skipped.
            if (lokRabat != null && lokRabat != DBNull.Value)
                rabat = (Decimal)lokRabat;
            else
            {
                // Second level: the product's own group with the customer group stored as -2,
                // which here matches any customer group.
                lokRabat = db.RunSqlQueryScalar("SELECT MAX(pc_rabat) FROM dok_promocja WHERE pc_TwGrId = @TwGrId AND pc_KhGrId=-2 "
                    + "AND pc_CenyPoziom = @CenyPoziom AND pc_NieAktywna = 0 AND pc_Od<=@data1 " 
                    + "AND @data2<=pc_Do AND pc_WyborTw = 0 AND pc_WyborKh = 0",
                    new Parameter("@TwGrId",twGrupa), new Parameter("@CenyPoziom",poziomCeny),
                    new Parameter("@data1",data),new Parameter("@data2",data));
                if (lokRabat != null && lokRabat != DBNull.Value)
                    rabat = (Decimal)lokRabat;
                else
                {
                    // Third level: any product group (-2) combined with the customer's own group.
                    lokRabat = db.RunSqlQueryScalar("SELECT MAX(pc_rabat) FROM dok_promocja WHERE pc_TwGrId=-2 AND pc_KhGrId = @KhGrId "
                        + "AND pc_CenyPoziom = @CenyPoziom AND pc_NieAktywna = 0 AND pc_Od<= @data1 "
                        + "AND @data2<=pc_Do AND pc_WyborTw = 0 AND pc_WyborKh = 0",
                    new Parameter("@KhGrId",khGrupa), new Parameter("@CenyPoziom",poziomCeny),
                    new Parameter("@data1",data),new Parameter("@data2",data));
                    if (lokRabat != null && lokRabat != DBNull.Value)
                        rabat = (Decimal)lokRabat;
                    else
                    {
                        // Last fallback: -2 for both groups. As at every level, the largest
                        // discount of the matching rows is taken.
                        lokRabat = db.RunSqlQueryScalar("SELECT MAX(pc_rabat) FROM dok_promocja WHERE pc_TwGrId=-2 AND pc_KhGrId=-2" 
                            + " AND pc_CenyPoziom = @CenyPoziom AND pc_NieAktywna = 0 "
                            + "AND pc_Od<=@data1 AND @data2<=pc_Do AND pc_WyborTw = 0 AND pc_WyborKh = 0",
                            new Parameter("@CenyPoziom",poziomCeny),new Parameter("@data1",data),
                            new Parameter("@data2",data));
                        if (lokRabat != null && lokRabat != DBNull.Value)
                            rabat = (Decimal)lokRabat;
 
                    }
                }
            }
            // sprawdzenie z definiowanym towarem i kontrahentem
            lokRabat = db.RunSqlQueryScalar("SELECT MAX(pc_rabat) FROM dok_promocja, dok_promocjaTowar, dok_promocjaKontrahent WHERE pc_Id = pct_IdPromocja AND pc_Id = pck_IdPromocja " +
                "AND pct_IdTowaru = @TowId AND pck_IdKontrahent = @KhId AND pc_CenyPoziom = @CenyPoziom AND pc_NieAktywna = 0 AND pc_Od<=@data1 " +
                "AND @data2<=pc_Do AND pc_WyborTw <> 0 AND pc_WyborKh <> 0",
                new Parameter("@TowId",twId), new Parameter("@KhId",khId), new Parameter("@CenyPoziom",poziomCeny),new Parameter("@data1",data),new Parameter("@data2",data));
            // Promotions that name both products and customers need link rows in both tables for
            // this exact product and customer. They replace the group result only when their
            // discount is larger.
            if (lokRabat != DBNull.Value && (Decimal)lokRabat > rabat)
                rabat = (Decimal)lokRabat;
            // Product-specific promotions apply when the customer's group matches or the promotion
            // stores -2 for the customer group.
            lokRabat = db.RunSqlQueryScalar("SELECT MAX(pc_rabat) FROM dok_promocja, dok_promocjaTowar WHERE pc_Id = pct_IdPromocja " +
                "AND pct_IdTowaru = @TowId AND ((pc_KhGrId = @KhGrId) OR (pc_KhGrId=-2))AND pc_CenyPoziom = @CenyPoziom AND pc_NieAktywna = 0 AND " +
                "pc_Od<=@data1 AND @data2<=pc_Do AND pc_WyborTw <> 0 AND pc_WyborKh = 0",
                new Parameter("@TowId", twId), new Parameter("@KhGrId", khGrupa), new Parameter("@CenyPoziom", poziomCeny), new Parameter("@data1",data),
                new Parameter("@data2",data));
            if (lokRabat != DBNull.Value && (Decimal)lokRabat > rabat)
                rabat = (Decimal)lokRabat;
            // Customer-specific promotions apply when the product's group matches or the promotion
            // stores -2 for the product group.
            lokRabat = db.RunSqlQueryScalar("SELECT MAX(pc_rabat) FROM dok_promocja, dok_promocjaKontrahent WHERE pc_Id = pck_IdPromocja " +
                "AND pck_IdKontrahent = @KhId AND ((pc_TwGrId = @TwGrId) OR (pc_TwGrId=-2)) AND pc_CenyPoziom = @CenyPoziom AND pc_NieAktywna = 0 " +
                "AND pc_Od<=@data1 AND @data2<=pc_Do AND pc_WyborTw = 0 AND pc_WyborKh <> 0",
                new Parameter("@KhId", khId), new Parameter("@TwGrId", twGrupa), new Parameter("@CenyPoziom",poziomCeny),new Parameter("@data1",data),new Parameter("@data2",data));
            if (lokRabat != DBNull.Value && (Decimal)lokRabat > rabat)
                rabat = (Decimal)lokRabat;
            // Example: the group chain gives 5, the product-specific query gives 8 and the
            // customer-specific one gives 3, so 8 is returned.
            return rabat;
        }

        private void createAllTables()
        {
            // Each table is created only when absent, so existing tables and their data are left
            // as they are.
            if (!db.tableExists("dok_Promocja"))
                db.createTable("dok_Promocja", new string[]{
                    "pc_Id int", 
                    "pc_Rabat money", 
                    "pc_Nazwa nvarchar(50)", 
                    "pc_TwGrId int",
                    "pc_KhGrId int", 
                    "pc_CenyPoziom int", 
                    "pc_NieAktywna bit", 
                    "pc_Od datetime", 
                    "pc_Do datetime", 
                    "pc_WyborTw bit", 
                    "pc_WyborKh bit"});

            if (!db.tableExists("dok_PromocjaKontrahent"))
                db.createTable("dok_PromocjaKontrahent", new string[]{
                    "pck_Id int",
                    "pck_IdPromocja int", 
                    "pck_IdKontrahent int"});

            if (!db.tableExists("dok_PromocjaTowar"))
                db.createTable("dok_PromocjaTowar", new string[]{
                    "pct_Id int",
                    "pct_IdPromocja int", 
                    "pct_IdTowaru int"});
        }

    }
}
