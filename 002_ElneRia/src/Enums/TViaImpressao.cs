namespace ElneRia.Enums
{
    public enum TViaImpressao : int
    {
        TODOS = 0,

        CONSUMIDOR = 1,

        ESTABELECIMENTO = 2,
    }
}
