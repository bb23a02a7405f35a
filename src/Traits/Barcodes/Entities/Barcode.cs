/*
 * Code linked by PrincipleId to its owner's id text.
 */
namespace ProjectGimli.Traits.Barcodes.Entities;

public class Barcode {
    public Guid Id { get; set; }
    public string PrincipleId { get; set; } = "";
    public string Code { get; set; } = "";
}
