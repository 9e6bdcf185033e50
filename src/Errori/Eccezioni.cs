global using Zalmevo.Errori;

using System;

namespace Zalmevo.Errori
{
    /// <summary>
    /// Valore non valido: il primo testo è ciò che non vale, l'ultimo il nome del parametro.
    /// </summary>
    [Serializable]
    public class InvalidException : ArgumentException
    {
        public InvalidException()
            : base("Invalid value" + Etichette.cPunti[0])
        { }
        public InvalidException(string soggetto)
            : base($"Invalid {soggetto}" + Etichette.cPunti[0])
        { }
        public InvalidException(string soggetto, string paramName)
            : base($"Invalid {soggetto}" + Etichette.cPunti[0], paramName)
        { }
        public InvalidException(Type tipo, string paramName)
            : this(tipo?.Name, paramName)
        { }
    }

    /// <summary>
    /// Elemento non trovato: il primo testo è ciò che manca, l'ultimo il nome del parametro.
    /// </summary>
    [Serializable]
    public class NotFoundException : ArgumentException
    {
        public NotFoundException()
            : base("Not found" + Etichette.cPunti[0])
        { }
        public NotFoundException(string soggetto)
            : base($"{soggetto} not found" + Etichette.cPunti[0])
        { }
        public NotFoundException(string soggetto, string paramName)
            : base($"{soggetto} not found" + Etichette.cPunti[0], paramName)
        { }
    }

    [Serializable]
    public class EmptyArrayException : ArgumentException
    {
        public EmptyArrayException()
            : base("The array is empty" + Etichette.cPunti[0])
        { }
        public EmptyArrayException(string paramName)
            : base("The array is empty" + Etichette.cPunti[0], paramName)
        { }
    }

    [Serializable]
    public class NegativeException : ArgumentOutOfRangeException
    {
        public NegativeException()
            : base(null, "The value is negative" + Etichette.cPunti[0])
        { }
        public NegativeException(string paramName)
            : base(paramName, "The value is negative" + Etichette.cPunti[0])
        { }
    }

    /// <summary>
    /// Due elementi che dovrebbero avere la stessa dimensione.
    /// </summary>
    [Serializable]
    public class DifferentSizeException : ArgumentException
    {
        public DifferentSizeException(string primo, string secondo)
            : base($"{primo} and {secondo} have different sizes" + Etichette.cPunti[0], secondo)
        { }
    }

    /// <summary>
    /// Il primo valore supera il secondo, che dovrebbe essere almeno pari.
    /// </summary>
    [Serializable]
    public class MoreThisThatException : ArgumentException
    {
        public MoreThisThatException(string questo, string quello)
            : base($"{questo} is more than {quello}" + Etichette.cPunti[0], questo)
        { }
    }

    /// <summary>
    /// Il valore del parametro non è fra quelli dell'insieme indicato.
    /// </summary>
    [Serializable]
    public class NotInsideException : ArgumentException
    {
        public NotInsideException(string insieme, string paramName)
            : base($"{paramName} is not inside {insieme}" + Etichette.cPunti[0], paramName)
        { }
    }
}
