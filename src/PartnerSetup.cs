/// <summary>
/// The partner (store or network) the game is published for.
/// </summary>
public class PartnerSetup
{
    public PartnerConfig currentPartnerConfig = new PartnerConfig();
}
