/*
 * Checks the JSON round trip and the fallbacks for Row, CellConfig, LevelConfig, OfferData and
 * TriggerData. Serialize followed by Deserialize must keep every value, including null cells. An
 * unknown or empty item name reads as None, an empty or missing colour reads as Random, and a
 * missing number reads as 0. A null source gives null.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using Xunit;

[Collection("Game")]
public class JsonDataTests
{
    [Fact]
    public void RowRoundTripKeepsCellsAndNullPositions()
    {
        Row row = new Row
        {
            cells = new List<CellConfig>
            {
                new CellConfig { startItem = ItemKind.Bomb, startColor = ColorKind.Red1, param = 3 },
                null,
                new CellConfig { startItem = ItemKind.Linked, startColor = ColorKind.Violet3, param = 0 },
            }
        };

        // The null entry must survive, so the cells after it keep their positions in the row.
        Row copy = Row.Deserialize(row.Serialize());

        Assert.Equal(3, copy.cells.Count);
        Assert.Equal(ItemKind.Bomb, copy.cells[0].startItem);
        Assert.Equal(ColorKind.Red1, copy.cells[0].startColor);
        Assert.Equal(3, copy.cells[0].param);
        Assert.Null(copy.cells[1]);
        Assert.Equal(ItemKind.Linked, copy.cells[2].startItem);
        Assert.Equal(0, copy.cells[2].param);
    }

    /// <summary>
    /// In every case cellKind falls back to Normal, because none of the inputs names one.
    /// </summary>
    [Theory]
    [InlineData("{\"startItem\":\"NoSuchItem\",\"startColor\":\"Red1\"}", ItemKind.None, ColorKind.Red1)]
    [InlineData("{\"startItem\":\"\",\"startColor\":\"\"}", ItemKind.None, ColorKind.Random)]
    [InlineData("{\"startItem\":\"Bomb\"}", ItemKind.Bomb, ColorKind.Random)]
    public void CellFallsBackForUnknownEmptyOrMissingNames(string json, ItemKind item, ColorKind color)
    {
        CellConfig cell = CellConfig.Deserialize(json);

        Assert.Equal(item, cell.startItem);
        Assert.Equal(color, cell.startColor);
        Assert.Equal(CellKind.Normal, cell.cellKind);
    }

    [Fact]
    public void NullSourcesAndMissingKeys()
    {
        // An empty rows array still gives the default of 4 colours.
        Assert.Equal(4, LevelConfig.Deserialize("{\"rows\":[]}").numberOfColours);
        Assert.Null(Row.DeserializeJson(null));
        Assert.Null(CellConfig.DeserializeJson(null));
        Assert.Null(OfferData.DeserializeJson(null));
        Assert.Null(TriggerData.DeserializeJson(null));
        // A row with no cells key gives null cells, not an empty list.
        Assert.Null(Row.Deserialize("{}").cells);
    }

    [Fact]
    public void OfferAndTriggerRoundTrip()
    {
        OfferData offer = new OfferData { chance = 40, originProductId = PurchaseKind.purchase_rubies, targetProductId = PurchaseKind.premium_account, imageUrl = "http://localhost/o.png" };
        OfferData offerCopy = OfferData.Deserialize(offer.Serialize());
        Assert.Equal(40, offerCopy.chance);
        Assert.Equal(PurchaseKind.purchase_rubies, offerCopy.originProductId);
        Assert.Equal(PurchaseKind.premium_account, offerCopy.targetProductId);
        Assert.Equal("http://localhost/o.png", offerCopy.imageUrl);
        // "gold" is not a PurchaseKind name, so it reads as None.
        Assert.Equal(PurchaseKind.None, OfferData.Deserialize("{\"originProductId\":\"gold\"}").originProductId);

        TriggerData trigger = TriggerData.Deserialize(new TriggerData { place = SpecialSaleZone.WIN, chance = 7 }.Serialize());
        Assert.Equal(SpecialSaleZone.WIN, trigger.place);
        Assert.Equal(7, trigger.chance);
        // A missing chance reads as 0.
        Assert.Equal(0, TriggerData.Deserialize("{\"place\":\"WIN\"}").chance);
    }
}
