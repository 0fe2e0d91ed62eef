// Stand-in for the accounting host's warnings and errors (Sage.Accounting.Exceptions) that callers catch or allow.
using System;

namespace Sage.Accounting.Exceptions
{
    public class CustomerOnHoldException : Exception
    {
        public CustomerOnHoldException(string message) : base(message)
        {
        }
    }

    public class DeliveryDateIsInThePastException : Exception
    {
        public DeliveryDateIsInThePastException(string message) : base(message)
        {
        }
    }

    public class Ex10741Exception : Exception
    {
        public Ex10741Exception(string message) : base(message)
        {
        }
    }

    public class Ex20235Exception : Exception
    {
        public Ex20235Exception(string message) : base(message)
        {
        }
    }

    public class Ex20302Exception : Exception
    {
        public Ex20302Exception(string message) : base(message)
        {
        }
    }

    public class Ex20319Exception : Exception
    {
        public Ex20319Exception(string message) : base(message)
        {
        }
    }

    public class Ex20320Exception : Exception
    {
        public Ex20320Exception(string message) : base(message)
        {
        }
    }

    public class Ex20701Exception : Exception
    {
        public Ex20701Exception(string message) : base(message)
        {
        }
    }

    public class Ex21097Exception : Exception
    {
        public Ex21097Exception(string message) : base(message)
        {
        }
    }

    public class Ex21098Exception : Exception
    {
        public Ex21098Exception(string message) : base(message)
        {
        }
    }

    public class Ex21190Exception : Exception
    {
        public Ex21190Exception(string message) : base(message)
        {
        }
    }

    public class InsufficientFreeStockException : Exception
    {
        public InsufficientFreeStockException(string message) : base(message)
        {
        }
    }

    public class StockItemHasNoLocationException : Exception
    {
        public StockItemHasNoLocationException(string message) : base(message)
        {
        }
    }

    public class StockItemHoldingInsufficientException : Exception
    {
        public StockItemHoldingInsufficientException(string message) : base(message)
        {
        }
    }
}
