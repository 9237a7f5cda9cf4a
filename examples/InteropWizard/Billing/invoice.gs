* Invoice screenset of the Billing sample, in the Dialog System stand-in's format (stubs/Dswin)
screenset INVOICE
field INVOICE-NO 9(6)
field CUST-NAME X(30)
group INVOICE-LINES occurs 5
  field LINE-ITEM X(8)
  field LINE-AMOUNT S9(7)V99
end
field TOTAL S9(7)V99
