       01  CUST-REC.
           05  CUST-KIND        PIC X(2).
           05  CUST-ID          PIC 9(4) COMP-5.
           05  CUST-REF         OBJECT REFERENCE.
